/*
 * Holds a fixed table of 100 levels, keyed 0 through 99 with no gaps, each entry a LevelData built
 * from a map path string and two integers. Keys ascend with the map numbers: 0–9 use Map_2_1 to
 * Map_2_10, 10–19 Map_3_1 to Map_3_10, 20–39 Map_4_1 to Map_4_20, 40–59 Map_5_1 to Map_5_20, 60–79
 * Map_6_1 to Map_6_20, 80–89 Map_7_1 to Map_7_10, 90–94 Map_8_1 to Map_8_5 and 95–99 Map_9_1 to
 * Map_9_5. Because the field is static and public, every caller shares one dictionary, and any
 * entry added, replaced or removed at runtime is seen by all of them.
 */
using UnityEngine;
using System.Collections.Generic;

//地图关卡数据表
public class InfoLevel
{
    /// <summary>
    /// In every entry the first integer equals the group number inside the path, 2 to 9, the same
    /// values InfoLevelFashion uses as string keys; the second integer is 3 for groups 2 to 5, 4
    /// for Map_6_1 to Map_6_10, 5 for Map_6_11 to Map_6_20, 6 for group 7, 8 for group 8 and 10 for
    /// group 9. Example: key 37 gives Map_4_18 with 4 and 3, and key 70 gives Map_6_11 with 6 and
    /// 5. Reading with the indexer outside 0–99 throws KeyNotFoundException, while TryGetValue
    /// returns false.
    /// </summary>
    public static Dictionary<int, LevelData> allLevels = new Dictionary<int, LevelData>()
    {
        {0,new LevelData("Prefabs/Map/Map_2_1",2, 3)},
        {1,new LevelData("Prefabs/Map/Map_2_2" ,2, 3)},
		{2,new LevelData("Prefabs/Map/Map_2_3" ,2, 3)},
		{3,new LevelData("Prefabs/Map/Map_2_4" ,2, 3)},
		{4,new LevelData("Prefabs/Map/Map_2_5" ,2, 3)},
		{5,new LevelData("Prefabs/Map/Map_2_6" ,2, 3)},
		{6,new LevelData("Prefabs/Map/Map_2_7" ,2, 3)},
		{7,new LevelData("Prefabs/Map/Map_2_8" ,2, 3)},
		{8,new LevelData("Prefabs/Map/Map_2_9" ,2, 3)},
		{9,new LevelData("Prefabs/Map/Map_2_10",2, 3)},
		
		{10,new LevelData("Prefabs/Map/Map_3_1",3, 3)},
        {11,new LevelData("Prefabs/Map/Map_3_2" ,3, 3)},
		{12,new LevelData("Prefabs/Map/Map_3_3" ,3, 3)},
		{13,new LevelData("Prefabs/Map/Map_3_4" ,3, 3)},
		{14,new LevelData("Prefabs/Map/Map_3_5" ,3, 3)},
		{15,new LevelData("Prefabs/Map/Map_3_6" ,3, 3)},
		{16,new LevelData("Prefabs/Map/Map_3_7" ,3, 3)},
		{17,new LevelData("Prefabs/Map/Map_3_8" ,3, 3)},
		{18,new LevelData("Prefabs/Map/Map_3_9" ,3, 3)},
		{19,new LevelData("Prefabs/Map/Map_3_10",3, 3)},
		
		{20,new LevelData("Prefabs/Map/Map_4_1",4, 3)},
        {21,new LevelData("Prefabs/Map/Map_4_2" ,4, 3)},
		{22,new LevelData("Prefabs/Map/Map_4_3" ,4, 3)},
		{23,new LevelData("Prefabs/Map/Map_4_4" ,4, 3)},
		{24,new LevelData("Prefabs/Map/Map_4_5" ,4, 3)},
		{25,new LevelData("Prefabs/Map/Map_4_6" ,4, 3)},
		{26,new LevelData("Prefabs/Map/Map_4_7" ,4, 3)},
		{27,new LevelData("Prefabs/Map/Map_4_8" ,4, 3)},
		{28,new LevelData("Prefabs/Map/Map_4_9" ,4, 3)},
		{29,new LevelData("Prefabs/Map/Map_4_10",4, 3)},
		
		{30,new LevelData("Prefabs/Map/Map_4_11",4, 3)},
		{31,new LevelData("Prefabs/Map/Map_4_12" ,4, 3)},
		{32,new LevelData("Prefabs/Map/Map_4_13" ,4, 3)},
		{33,new LevelData("Prefabs/Map/Map_4_14" ,4, 3)},
		{34,new LevelData("Prefabs/Map/Map_4_15" ,4, 3)},
		{35,new LevelData("Prefabs/Map/Map_4_16" ,4, 3)},
		{36,new LevelData("Prefabs/Map/Map_4_17" ,4, 3)},
		{37,new LevelData("Prefabs/Map/Map_4_18" ,4, 3)},
		{38,new LevelData("Prefabs/Map/Map_4_19" ,4, 3)},
		{39,new LevelData("Prefabs/Map/Map_4_20",4, 3)},
		
		{40,new LevelData("Prefabs/Map/Map_5_1",5, 3)},
        {41,new LevelData("Prefabs/Map/Map_5_2" ,5, 3)},
		{42,new LevelData("Prefabs/Map/Map_5_3" ,5, 3)},
		{43,new LevelData("Prefabs/Map/Map_5_4" ,5, 3)},
		{44,new LevelData("Prefabs/Map/Map_5_5" ,5, 3)},
		{45,new LevelData("Prefabs/Map/Map_5_6" ,5, 3)},
		{46,new LevelData("Prefabs/Map/Map_5_7" ,5, 3)},
		{47,new LevelData("Prefabs/Map/Map_5_8" ,5, 3)},
		{48,new LevelData("Prefabs/Map/Map_5_9" ,5, 3)},
		{49,new LevelData("Prefabs/Map/Map_5_10",5, 3)},
		
		{50,new LevelData("Prefabs/Map/Map_5_11",5, 3)},
        {51,new LevelData("Prefabs/Map/Map_5_12" ,5, 3)},
		{52,new LevelData("Prefabs/Map/Map_5_13" ,5, 3)},
		{53,new LevelData("Prefabs/Map/Map_5_14" ,5, 3)},
		{54,new LevelData("Prefabs/Map/Map_5_15" ,5, 3)},
		{55,new LevelData("Prefabs/Map/Map_5_16" ,5, 3)},
		{56,new LevelData("Prefabs/Map/Map_5_17" ,5, 3)},
		{57,new LevelData("Prefabs/Map/Map_5_18" ,5, 3)},
		{58,new LevelData("Prefabs/Map/Map_5_19" ,5, 3)},
		{59,new LevelData("Prefabs/Map/Map_5_20",5, 3)},
		
		{60,new LevelData("Prefabs/Map/Map_6_1",6, 4)},
        {61,new LevelData("Prefabs/Map/Map_6_2" ,6, 4)},
		{62,new LevelData("Prefabs/Map/Map_6_3" ,6, 4)},
		{63,new LevelData("Prefabs/Map/Map_6_4" ,6, 4)},
		{64,new LevelData("Prefabs/Map/Map_6_5" ,6, 4)},
		{65,new LevelData("Prefabs/Map/Map_6_6" ,6, 4)},
		{66,new LevelData("Prefabs/Map/Map_6_7" ,6, 4)},
		{67,new LevelData("Prefabs/Map/Map_6_8" ,6, 4)},
		{68,new LevelData("Prefabs/Map/Map_6_9" ,6, 4)},
		{69,new LevelData("Prefabs/Map/Map_6_10",6, 4)},
		
		{70,new LevelData("Prefabs/Map/Map_6_11",6, 5)},
		{71,new LevelData("Prefabs/Map/Map_6_12" ,6, 5)},
		{72,new LevelData("Prefabs/Map/Map_6_13" ,6, 5)},
		{73,new LevelData("Prefabs/Map/Map_6_14" ,6, 5)},
		{74,new LevelData("Prefabs/Map/Map_6_15" ,6, 5)},
		{75,new LevelData("Prefabs/Map/Map_6_16" ,6, 5)},
		{76,new LevelData("Prefabs/Map/Map_6_17" ,6, 5)},
		{77,new LevelData("Prefabs/Map/Map_6_18" ,6, 5)},
		{78,new LevelData("Prefabs/Map/Map_6_19" ,6, 5)},
		{79,new LevelData("Prefabs/Map/Map_6_20",6, 5)},
		
		{80,new LevelData("Prefabs/Map/Map_7_1",7, 6)},
        {81,new LevelData("Prefabs/Map/Map_7_2" ,7, 6)},
		{82,new LevelData("Prefabs/Map/Map_7_3" ,7, 6)},
		{83,new LevelData("Prefabs/Map/Map_7_4" ,7, 6)},
		{84,new LevelData("Prefabs/Map/Map_7_5" ,7, 6)},
		{85,new LevelData("Prefabs/Map/Map_7_6" ,7, 6)},
		{86,new LevelData("Prefabs/Map/Map_7_7" ,7, 6)},
		{87,new LevelData("Prefabs/Map/Map_7_8" ,7, 6)},
		{88,new LevelData("Prefabs/Map/Map_7_9" ,7, 6)},
		{89,new LevelData("Prefabs/Map/Map_7_10",7, 6)},
				
		{90,new LevelData("Prefabs/Map/Map_8_1",8, 8)},
        {91,new LevelData("Prefabs/Map/Map_8_2" ,8, 8)},
		{92,new LevelData("Prefabs/Map/Map_8_3" ,8, 8)},
		{93,new LevelData("Prefabs/Map/Map_8_4" ,8, 8)},
		{94,new LevelData("Prefabs/Map/Map_8_5" ,8, 8)},
		
		{95,new LevelData("Prefabs/Map/Map_9_1",9, 10)},
        {96,new LevelData("Prefabs/Map/Map_9_2" ,9, 10)},
		{97,new LevelData("Prefabs/Map/Map_9_3" ,9, 10)},
		{98,new LevelData("Prefabs/Map/Map_9_4" ,9, 10)},
		{99,new LevelData("Prefabs/Map/Map_9_5" ,9, 10)}
			
    };
}
