/*
 * Pairs a path string with a context string, both set by the constructor.
 */
using UnityEngine;

public class WeaponBulletData
{

    public string path;
    public string context;
    public WeaponBulletData(string path,string context)
    {
        this.path = path;
        this.context = context;
    }

}
