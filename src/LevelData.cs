/*
 * Describes a level by a path, the weapon and bullet ids available in it, and an award count.
 * Three constructors fill the id lists in different ways: from every key in InfoWeapon.allWeapons
 * and InfoBullet.allBullets, from arrays the caller passes, or from fixed tables chosen by level
 * number.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelData
{
    public string path;
    public List<int> weaponList = new List<int>();
    public List<int> bulletList = new List<int>();
    public int awardNum = 1;

    /// <summary>
    /// Takes every key from both registries in their enumeration order and leaves awardNum at its
    /// default of 1.
    /// </summary>
    public LevelData(string path)
    {
        this.path = path;
        foreach (var i in InfoWeapon.allWeapons)
        {
            int id = i.Key;
            weaponList.Add(id);
        }

        foreach (var i in InfoBullet.allBullets)
        {
            int id = i.Key;
            bulletList.Add(id);
        }
    }
    public LevelData(string path, int[] weaponIds, int[] bulletIds,int num = 1)
    {
        this.path = path; 
        weaponList.AddRange(weaponIds);
        bulletList.AddRange(bulletIds);
        awardNum = num;
    }

    /// <summary>
    /// Levels up to 3 get ids 1 to 6 in both lists. Levels 4 and 6 share the same tables. Level 5
    /// swaps bullets 13 to 18 for 7 to 12. Levels 7 to 9 share one table. Above 9, both lists stay
    /// empty while awardNum is still set.
    /// </summary>
    public LevelData(string path, int level, int awardNum = 3)
    {
        this.path = path;
        this.awardNum = awardNum;
        if (level <= 3)
        {
            weaponList.AddRange(new int[] { 1, 2, 3, 4, 5, 6 });
            bulletList.AddRange(new int[] { 1, 2, 3, 4, 5, 6 });
        }
        else if (level == 4)
        {
            weaponList.AddRange(new int[] { 1, 2, 3, 4, 5, 6, 7 });
            bulletList.AddRange(new int[] { 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24 });
        }
        else if (level == 5)
        {
            weaponList.AddRange(new int[] { 1, 2, 3, 4, 5, 6, 7 });
            bulletList.AddRange(new int[] { 7, 8, 9, 10, 11, 12, 19, 20, 21, 22, 23, 24 });
        }
        else if (level == 6)
        {
            weaponList.AddRange(new int[] { 1, 2, 3, 4, 5, 6, 7 });
            bulletList.AddRange(new int[] { 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24 });
        }
        else if (level <= 9)
        {
            weaponList.AddRange(new int[] { 1, 2, 3, 4, 5, 6, 7 });
            bulletList.AddRange(new int[] { 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 25, 26, 27, 28, 29, 30 });
        }
    }
}
