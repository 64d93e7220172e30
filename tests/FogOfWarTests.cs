using UnityEngine;
using Xunit;
using ZENDADOR.FogOfWar;

public class FogOfWarTests
{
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

        var box = new GameObject("Wall").AddComponent<BoxCollider>();
        box.transform.position = new Vector3(3, 0, 3);
        box.size = new Vector3(2, 2, 2);
        Assert.True(FOWUtils.IsObstacle(0, 0, 2, 2, 5, 1, 1));
        Assert.False(FOWUtils.IsObstacle(0, 0, 2, 2, 5, 3, 1));
        box.transform.position = new Vector3(3, -3, 3);
        Assert.False(FOWUtils.IsObstacle(0, 0, 2, 2, 5, 1, 1));
    }
}
