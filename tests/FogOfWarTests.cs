using UnityEngine;
using Xunit;
using ZENDADOR.FogOfWar;

public class FogOfWarTests
{
    /// <summary>
    /// The first call expects ten gizmo lines, the first green from (-5,-3) to (-5,3), and a single
    /// blue wire cube of size 10 by 6 at the origin. After the call with last argument 0, the count
    /// is expected to still be ten.
    /// </summary>
    [Fact]
    public void GizmosDrawTheGridAndIsObstacleMeetsABoxCollider()
    {
        Play.Fresh();
        Gizmos.lines.Clear();
        Gizmos.wireCubes.Clear();

        FOWUtils.DrawFogOfWarGizmos(new Vector3(0, 0, 0), 10, 6, 5, 3, 1);
        Assert.Equal(6 + 4, Gizmos.lines.Count);
        Assert.Equal((Color.green, new Vector3(-5, -3, 0), new Vector3(-5, 3, 0)), Gizmos.lines[0]);
        Assert.Equal((Color.blue, new Vector3(0, 0, 0), new Vector3(10, 6, 0)), Assert.Single(Gizmos.wireCubes));
        FOWUtils.DrawFogOfWarGizmos(new Vector3(0, 0, 0), 10, 6, 5, 3, 0);
        Assert.Equal(10, Gizmos.lines.Count);

        // A 2-unit wall at (3,0,3) counts as an obstacle with sixth argument 1 but not with 3.
        // Moved down to y -3, it no longer counts.
        var box = new GameObject("Wall").AddComponent<BoxCollider>();
        box.transform.position = new Vector3(3, 0, 3);
        box.size = new Vector3(2, 2, 2);
        Assert.True(FOWUtils.IsObstacle(0, 0, 2, 2, 5, 1, 1));
        Assert.False(FOWUtils.IsObstacle(0, 0, 2, 2, 5, 3, 1));
        box.transform.position = new Vector3(3, -3, 3);
        Assert.False(FOWUtils.IsObstacle(0, 0, 2, 2, 5, 1, 1));
    }

    /// <summary>
    /// Worked numbers: x 5.5 times invDeltaX 1 gives cell 5, and y 11 times invDeltaY 0.5 gives
    /// cell 5. The radius of 2 is expected to reveal two cells either way along x (3 to 7) but only
    /// one along y (4 to 6), with nothing at 8, 2, 7, 3 or 0.
    /// </summary>
    [Fact]
    public void CircularMaskRevealsTheSameCellsEitherSideOfItsField()
    {
        var map = new FOWMap { beginPosition = Vector3.zero, invDeltaX = 1, invDeltaY = 0.5f, texWidth = 11, texHeight = 11, maskTexture = new FOWMaskTexture(11, 11) };
        new CircularMask().Calculate(new FOWFieldData { position = new Vector3(5.5f, 11f, 0), radius = 2 }, map);

        Assert.True(map.maskTexture.IsVisible(7, 5) && map.maskTexture.IsVisible(3, 5));
        Assert.True(map.maskTexture.IsVisible(5, 6) && map.maskTexture.IsVisible(5, 4));
        Assert.False(map.maskTexture.IsVisible(8, 5) || map.maskTexture.IsVisible(2, 5));
        Assert.False(map.maskTexture.IsVisible(5, 7) || map.maskTexture.IsVisible(5, 3) || map.maskTexture.IsVisible(5, 0));
    }
}
