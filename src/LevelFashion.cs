/*
 * Holds one background Color, set by the constructor.
 */
using UnityEngine;

public class LevelFashion
{
    public Color backgroundColor;
    public LevelFashion(Color bgColor)
    {
        backgroundColor = bgColor;
    }
}
