/*
 * Drives the player. The joystick vector must be set every frame, because Update uses it once and
 * then clears it. AddForce pushes along the last non-zero joystick direction. Shooting is
 * rate-limited, and DoDamage respects an invulnerability window. On death it records the position
 * and calls Global.OnPlayerDead. Touching a powerup swaps the weapon or bullet and removes the
 * powerup from Global.powerups.
 */
using UnityEngine;

/// <summary>
/// On the player prefab, with a Rigidbody2D and a CircleCollider2D.
/// </summary>
public class PlayerScript : MonoBehaviour
{
    public static Vector2 deadPosition;

    public float acceleration = 0.5f;
    public float drag = 0.1f;
    public int hp = 3;
    public float fireInterval = 0.2f;
    public int weaponId;
    public int bulletId = 1;

    // 引导需要：是否移动过，是否被加速按钮推动过
    public bool hasMoved;
    public bool hasPushed;

    /// <summary>
    /// The player faces up until the first non-zero joystick input.
    /// </summary>
    private Vector2 _facing = new Vector2(0, 1);
    private Vector2 _moveJoyStick;
    private float _nextShotTime;
    private float _invulnerableEndTime;
    private GameObject _bulletPrefab;
    private GameObject _weaponInstance;
    private Rigidbody2D _body;

    void Awake()
    {
        _body = GetComponent<Rigidbody2D>();
        // Awake loads the prefab for the starting bulletId of 1, so InfoBullet.allBullets must
        // hold id 1.
        SetBullet(bulletId);
    }

    void Update()
    {
        // This runs once per frame, not per second. Velocity (4, 0) with drag 0.1 and joystick (0,
        // 2) at acceleration 0.5 becomes (3.6, 1).
        _body.velocity = _body.velocity * (1 - drag) + _moveJoyStick * acceleration;
        _moveJoyStick = Vector2.zero;
    }

    /// <summary>
    /// 本帧的摇杆输入
    /// </summary>
    public void SetMoveJoyStick(Vector2 vec)
    {
        _moveJoyStick = vec;
        if (vec.magnitude > 0)
        {
            // Only a non-zero vector changes the facing and sets hasMoved; a zero vector leaves
            // the last direction for AddForce and the guide.
            _facing = vec.normalized;
            hasMoved = true;
        }
    }

    /// <summary>
    /// 沿朝向推动角色
    /// </summary>
    public void AddForce(float a)
    {
        _body.AddForce(_facing * a);
        hasPushed = true;
    }

    /// <summary>
    /// 向屏幕上的点射击，两次射击至少间隔 fireInterval
    /// </summary>
    public void Shooting(Vector3 screenPos)
    {
        if (Time.time < _nextShotTime)
        {
            return;
        }
        // At a fireInterval of 0.2, calls closer together than 0.2 s are dropped, allowing at most
        // five shots a second.
        _nextShotTime = Time.time + fireInterval;
        Vector2 target = Camera.main.ScreenToWorldPoint(screenPos);
        GameObject bullet = Instantiate(_bulletPrefab);
        bullet.GetComponent<PlayerBullet>().Fly(transform, target);
        Audio.playShot();
    }

    public void DoDamage(int damage)
    {
        // The hp check means hits after death are ignored, so OnPlayerDead is called only once.
        if (Time.time < _invulnerableEndTime || hp <= 0)
        {
            return;
        }
        hp -= damage;
        Audio.playPlayerHit();
        if (hp <= 0)
        {
            deadPosition = transform.position;
            Destroy(gameObject);
            Global.self.OnPlayerDead();
        }
    }

    public void DoInvulnerability(float seconds)
    {
        _invulnerableEndTime = Time.time + seconds;
    }

    private void SetBullet(int id)
    {
        bulletId = id;
        _bulletPrefab = Resources.Load<GameObject>(InfoBullet.allBullets[id].path);
    }

    private void SetWeapon(int id)
    {
        weaponId = id;
        if (_weaponInstance != null)
        {
            Destroy(_weaponInstance);
        }
        // The weapon becomes a child of the player, so it follows the player and is destroyed with
        // it.
        _weaponInstance = Instantiate(Resources.Load<GameObject>(InfoWeapon.allWeapons[id].path), transform);
    }

    // 拾取道具
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.transform.tag != "Powerup")
        {
            return;
        }
        Powerup powerup = collision.transform.GetComponent<Powerup>();
        if (powerup.weaponId > 0)
        {
            SetWeapon(powerup.weaponId);
        }
        if (powerup.bulletId > 0)
        {
            SetBullet(powerup.bulletId);
        }
        Audio.playReload();
        // The powerup leaves the list before it is destroyed, so Global.ResetPowerup will not
        // destroy it again.
        Global.self.powerups.Remove(collision.gameObject);
        Destroy(collision.gameObject);
    }
}
