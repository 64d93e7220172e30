using UnityEngine;
using System.Collections.Generic; //用这个来定义字典结构的一种类型

//弹药的数据 （将”子弹“改为”弹药“）
//数据信息存储信息
public class InfoBullet 
{
		//创建一个字典
    public static Dictionary<int, WeaponBulletData> allBullets = new Dictionary<int, WeaponBulletData>()
    {
        {1,new WeaponBulletData("Prefabs/PlayerBullet/Bullet-B","B")},
				{2,new WeaponBulletData("Prefabs/PlayerBullet/Bullet-D","D")},
				{3,new WeaponBulletData("Prefabs/PlayerBullet/Bullet-R","R")},
				{4,new WeaponBulletData("Prefabs/PlayerBullet/Bullet-S","S")},
				{5,new WeaponBulletData("Prefabs/PlayerBullet/Bullet-T","T")},
				
				{6,new WeaponBulletData("Prefabs/PlayerBullet/Bullet-C","C")},
				{7,new WeaponBulletData("Prefabs/PlayerBullet/Bullet-E-B","E-B")},
				{8,new WeaponBulletData("Prefabs/PlayerBullet/Bullet-E-C","E-C")},
				{9,new WeaponBulletData("Prefabs/PlayerBullet/Bullet-E-D","E-D")},
				{10,new WeaponBulletData("Prefabs/PlayerBullet/Bullet-E-R","E-R")},
				{11,new WeaponBulletData("Prefabs/PlayerBullet/Bullet-E-S","E-S")},
				{12,new WeaponBulletData("Prefabs/PlayerBullet/Bullet-E-T","E-T")},
				
				{13,new WeaponBulletData("Prefabs/PlayerBullet/Bullet-I-B","I-B")},
				{14,new WeaponBulletData("Prefabs/PlayerBullet/Bullet-I-C","I-C")},
				{15,new WeaponBulletData("Prefabs/PlayerBullet/Bullet-I-D","I-D")},
				{16,new WeaponBulletData("Prefabs/PlayerBullet/Bullet-I-R","I-R")},
				{17,new WeaponBulletData("Prefabs/PlayerBullet/Bullet-I-S","I-S")},
				{18,new WeaponBulletData("Prefabs/PlayerBullet/Bullet-I-T","I-T")},
				
				{19,new WeaponBulletData("Prefabs/PlayerBullet/Bullet-M-B","M-B")},
				{20,new WeaponBulletData("Prefabs/PlayerBullet/Bullet-M-C","M-C")},
				{21,new WeaponBulletData("Prefabs/PlayerBullet/Bullet-M-D","M-D")},
				{22,new WeaponBulletData("Prefabs/PlayerBullet/Bullet-M-R","M-R")},
				{23,new WeaponBulletData("Prefabs/PlayerBullet/Bullet-M-S","M-S")},
				{24,new WeaponBulletData("Prefabs/PlayerBullet/Bullet-M-T","M-T")},
				
				{25,new WeaponBulletData("Prefabs/PlayerBullet/Bullet-M1-B","M1-B")},
				{26,new WeaponBulletData("Prefabs/PlayerBullet/Bullet-M1-C","M1-C")},
				{27,new WeaponBulletData("Prefabs/PlayerBullet/Bullet-M1-D","M1-D")},
				{28,new WeaponBulletData("Prefabs/PlayerBullet/Bullet-M1-R","M1-R")},
				{29,new WeaponBulletData("Prefabs/PlayerBullet/Bullet-M1-S","M1-S")},
				{30,new WeaponBulletData("Prefabs/PlayerBullet/Bullet-M1-T","M1-T")}
    };
}
