/*
 * Fly places the bullet just outside the shooter's collider on the line to the target and gives it
 * a fixed speed. Any collision spawns wallHit at the first contact point. The bullet damages and
 * leaves an enemy, passes through player, bullet and powerup tags, and is removed by anything
 * else.
 */
using UnityEngine;

/// <summary>
/// On bullet prefabs, with a Rigidbody2D and a CircleCollider2D.
/// </summary>
public class PlayerBullet : MonoBehaviour
{
    public int damage = 1;
    public float speed = 10f;
    public GameObject wallHit;

    /// <summary>
    /// 从射击者外侧飞向 target
    /// </summary>
    public void Fly(Transform shooter, Vector2 target)
    {
        Vector2 origin = shooter.position;
        Vector2 direction = (target - origin).normalized;
        // The gap is the sum of both radii plus 0.1, so the bullet starts clear of the shooter.
        // Radii of 0.5 and 0.1 put it 0.7 from the shooter's centre.
        float gap = shooter.GetComponent<CircleCollider2D>().radius + GetComponent<CircleCollider2D>().radius + 0.1f;
        transform.position = origin + direction * gap;
        GetComponent<Rigidbody2D>().velocity = direction * speed;
    }

    public void Remove()
    {
        Destroy(gameObject);
    }

    public virtual void OnCollisionEnter2D(Collision2D collision)
    {
        string tag = collision.transform.tag;
        if (tag == "Enemy")
        {
            EnemyScript enemy = collision.transform.GetComponent<EnemyScript>();
            if (enemy != null)
            {
                enemy.DoDamage(damage);
            }
            Remove();
        }
        else if (tag != "Player" && tag != "Bullet" && tag != "Powerup")
        {
            Remove();
        }
        GameObject newImpact = Instantiate(wallHit);
        newImpact.transform.position = collision.contacts[0].point;
    }
}
