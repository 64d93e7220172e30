using UnityEngine;
using System.Collections.Generic; //用这个来定义字典结构的一种类型

//武器数据 （将”子弹“改为”弹药“）
//数据信息存储信息
public class InfoWeapon 
{
		//创建一个字典
    public static Dictionary<int, WeaponBulletData> allWeapons = new Dictionary<int, WeaponBulletData>()
    {
        {1,new WeaponBulletData("Prefabs/PlayerWeapon/Weapon-H","H")},
				{2,new WeaponBulletData("Prefabs/PlayerWeapon/Weapon-L","L")},
				{3,new WeaponBulletData("Prefabs/PlayerWeapon/Weapon-S","S")},
				{4,new WeaponBulletData("Prefabs/PlayerWeapon/Weapon-F","F")},
				{5,new WeaponBulletData("Prefabs/PlayerWeapon/Weapon-M-1","M-1")},
				{6,new WeaponBulletData("Prefabs/PlayerWeapon/Weapon-M-2","M-2")},
				{7,new WeaponBulletData("Prefabs/PlayerWeapon/Weapon-M-3","M-3")}

    };
}
