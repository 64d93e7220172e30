/*
 * Plays the game's sound effects through static methods that all route to one Audio component,
 * found in the scene by the "Audio" tag. Clip arrays give variety by picking a random entry on
 * each call, single clips play as they are, and the laser uses its own two AudioSources tracked by
 * flags.
 */
using UnityEngine;

public class Audio : MonoBehaviour
{
    private static Audio _self;

    public AudioSource source;
    public AudioClip[] hit;
    public AudioClip[] shot;
    public AudioClip[] enemyPop;

    public AudioClip wallHit;
    public AudioClip click;

    public AudioClip reload;
    public AudioClip playerHit;
    public AudioClip heal;

    public AudioClip explosion;

    public AudioSource laserShot;

    public AudioSource laserLoop;

    private bool isLaserOn;//laser是否开启
    private bool isLaserLoopOn;

    private bool mute;

    /// <summary>
    /// The tagged object is looked up only while the cache is null, so a failed lookup is retried
    /// on the next access. Every static method dereferences the result, so they need that object to
    /// exist.
    /// </summary>
    public static Audio self
    {
        get
        {
            if (_self == null)
            {
                GameObject audioObj = GameObject.FindGameObjectWithTag("Audio");
                if (audioObj == null)
                {
                    _self = null;
                }
                else
                {
                    _self = audioObj.GetComponent<Audio>();
                }
            }

            return _self;
        }
    }

    private void Update()
    {
    }

    /// <summary>
    /// Restarts laserShot and clears the loop flag. stopLaser halts both laser sources.
    /// </summary>
    public static void startLaser()
    {
        self.laserShot.Play();
        self.isLaserOn = true;
        self.isLaserLoopOn = false;
    }

    public static void stopLaser()
    {
        self.laserShot.Stop();
        self.laserLoop.Stop();
        self.isLaserOn = false;
    }

    public static void playHit()
    {
        // Random.Range with int bounds excludes the maximum, so an array of 3 clips yields index
        // 0, 1 or 2. PlayOneShot lets these sounds overlap on the one source.
        self.source.PlayOneShot(self.hit[Random.Range(0, self.hit.Length)]);
    }

    public static void playEnemyPop()
    {
        self.source.PlayOneShot(self.enemyPop[Random.Range(0, self.enemyPop.Length)]);
    }

    public static void playShot()
    {
        self.source.PlayOneShot(self.shot[Random.Range(0, self.shot.Length)]);
    }

    public static void playHeal()
    {
        self.source.PlayOneShot(self.heal);
    }

    public static void playWallHit()
    {
        self.source.PlayOneShot(self.wallHit);
    }

    public static void playClick()
    {
        self.source.PlayOneShot(self.click);
    }

    public static void playReload()
    {
        self.source.PlayOneShot(self.reload);
    }

    public static void playPlayerHit()
    {
        self.source.PlayOneShot(self.playerHit);
    }

    public static void playExplosion()
    {
        self.source.PlayOneShot(self.explosion);
    }
}
