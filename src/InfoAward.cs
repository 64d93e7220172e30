/*
 * Shared static table giving each of three AwardType values its AwardData, filled before first
 * use.
 */
using UnityEngine;
using System.Collections.Generic; //用这个来定义字典结构的一种类型

//奖励道具 数据
public class InfoAward
{
    public static Dictionary<AwardType, AwardData> info = new Dictionary<AwardType, AwardData>()
    {
		{AwardType.heart ,new AwardData("心形道具")},
		{AwardType.weapon ,new AwardData("武器道具" )},
		{AwardType.bullet ,new AwardData("子弹道具" )}
    };
}
