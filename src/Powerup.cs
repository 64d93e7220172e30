using UnityEngine;

/// <summary>
/// On the powerup prefab: the weapon or bullet id it carries, 0 for none.
/// </summary>
public class Powerup : MonoBehaviour
{
    public int weaponId;
    public int bulletId;
}
