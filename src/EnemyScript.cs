/*
 * Each enemy keeps itself registered in Global.enemies from Awake to OnDestroy. Global reads that
 * list to pass the level and find the nearest enemy. Update fires bulletPrefab at the player on a
 * timer, and DoDamage destroys the enemy once hp reaches zero.
 */
using UnityEngine;

/// <summary>
/// On enemy prefabs: it is in Global.enemies while it lives, and fires its bullet at the player.
/// </summary>
public class EnemyScript : MonoBehaviour
{
    public int hp = 2;
    public GameObject bulletPrefab;
    public float fireInterval = 3f;

    private float _nextFireTime;

    void Awake()
    {
        Global.self.enemies.Add(gameObject);
        // The first shot comes one fireInterval after the enemy appears, not at once.
        _nextFireTime = Time.time + fireInterval;
    }

    void OnDestroy()
    {
        Global.self.enemies.Remove(gameObject);
    }

    void Update()
    {
        GameObject player = Global.self.playerInstance;
        // Enemies with no bulletPrefab never fire, and no enemy fires while there is no player.
        if (bulletPrefab != null && player != null && Time.time >= _nextFireTime)
        {
            _nextFireTime = Time.time + fireInterval;
            GameObject bullet = Instantiate(bulletPrefab);
            // GetComponent<PlayerBullet> also finds a subclass such as EnemyBullet, so both kinds
            // of bullet fly the same way.
            bullet.GetComponent<PlayerBullet>().Fly(transform, player.transform.position);
        }
    }

    public void DoDamage(int damage)
    {
        hp -= damage;
        Audio.playHit();
        if (hp <= 0)
        {
            Audio.playEnemyPop();
            Destroy(gameObject);
        }
    }
}
