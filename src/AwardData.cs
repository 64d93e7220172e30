/*
 * Holds one text description for an award, set by the constructor.
 */
using UnityEngine;

public class AwardData
{
    public string describe;
    public AwardData(string d)
    {
        describe = d;
    }

}
