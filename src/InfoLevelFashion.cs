/*
 * Shared static table giving the Menu key and digit keys 2 to 9 each a LevelFashion built from one
 * Color.
 */
using UnityEngine;
using System.Collections.Generic;

//关卡底色数据表
public class InfoLevelFashion
{
    /// <summary>
    /// Byte values divided by 255f land in Color's 0–1 range; only Menu and 2 set alpha, 219/255f
    /// or about 0.86, while the rest default to 1.
    /// </summary>
    public static Dictionary<string, LevelFashion> allLevelFashion = new Dictionary<string, LevelFashion>()
    {
		{"Menu" ,new LevelFashion(new Color(219/255f,219/255f,219/255f,219/255f))},
		{"2",new LevelFashion(new Color(219/255f,219/255f,219/255f,219/255f))},
		{"3" ,new LevelFashion(new Color(255/255f,238/255f,198/255f))},
		{"4" ,new LevelFashion(new Color(198/255f,255/255f,205/255f))},
		{"5" ,new LevelFashion(new Color(255/255f,213/255f,198/255f))},
		{"6" ,new LevelFashion(new Color(226/255f,198/255f,255/255f))},
		{"7" ,new LevelFashion(new Color(255/255f,198/255f,198/255f))},
		{"8" ,new LevelFashion(new Color(255/255f,198/255f,216/255f))},
		{"9" ,new LevelFashion(new Color(198/255f,255/255f,243/255f))}
			
    };
}
