/*
 * Checks the game's rules directly, without the UI. Covered are the player data counts, their
 * listeners and the ciphered save. Also covered are the level tiers, the level counter that
 * setLevelCount moves, and the award that GetRandomAward draws, multiplies and adds.
 */
using UnityEngine;
using Xunit;

public class RuleTests
{
    /// <summary>
    /// A new player starts at 10 of each item and has nothing saved until a change. AddItem then
    /// tells the listener once, brings weapons from 10 to 15 and writes the save.
    /// </summary>
    [Fact]
    public void NewPlayerHasTenOfEachAndAddItemSavesAndTellsListeners()
    {
        Play.Fresh();
        Assert.Equal(new long[] { 10, 10, 10 }, PlayerDatas.self.itemDatasList);
        Assert.Equal("", PlayerPrefs.GetString("PLAYER_DATAS"));

        int told = 0;
        PlayerDatas.self.AddDataListener(() => told++);
        PlayerDatas.self.AddItem(AwardType.weapon, 5);

        Assert.Equal(1, told);
        Assert.Equal(15, PlayerDatas.self.GetCount(AwardType.weapon));
        Assert.NotEqual("", PlayerPrefs.GetString("PLAYER_DATAS"));
    }

    /// <summary>
    /// Taking one from a count of 0 leaves it at 0 and tells no listener.
    /// </summary>
    [Fact]
    public void SubItemAtZeroIsRefused()
    {
        Play.Fresh();
        PlayerDatas.self.SubItem(AwardType.heart, 10);
        int told = 0;
        PlayerDatas.self.AddDataListener(() => told++);

        PlayerDatas.self.SubItem(AwardType.heart, 1);

        Assert.Equal(0, PlayerDatas.self.GetCount(AwardType.heart));
        Assert.False(PlayerDatas.self.isCanUseItem(AwardType.heart));
        Assert.Equal(0, told);
    }

    /// <summary>
    /// The saved text hides the field name until Utils.Decrypt. After Host.Reset, Init reads 10+7 =
    /// 17 bullets back.
    /// </summary>
    [Fact]
    public void SaveIsCipheredAndInitReadsItBackAfterARestart()
    {
        Play.Fresh();
        PlayerDatas.self.AddItem(AwardType.bullet, 7);
        string saved = PlayerPrefs.GetString("PLAYER_DATAS");
        Assert.DoesNotContain("itemDatasList", saved);
        Assert.Contains("itemDatasList", Utils.Decrypt(saved));

        Host.Reset();
        PlayerDatas restored = PlayerDatas.Init();

        Assert.Equal(new long[] { 10, 10, 17 }, restored.itemDatasList);
    }

    /// <summary>
    /// Expected: level 3 uses bullet ids 1 to 6, levels 4 and 6 share a list, level 5 starts at 7,
    /// and level 9 has 18 ids. Level 10 has no weapons, level 2 awards 3, and a level with no
    /// number uses every bullet.
    /// </summary>
    [Fact]
    public void LevelDataTiersPickTheirIds()
    {
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, new LevelData("m", 3).bulletList);
        Assert.Equal(new LevelData("m", 4).bulletList, new LevelData("m", 6).bulletList);
        Assert.Equal(7, new LevelData("m", 5).bulletList[0]);
        Assert.Equal(18, new LevelData("m", 9).bulletList.Count);
        Assert.Empty(new LevelData("m", 10).weaponList);
        Assert.Equal(3, new LevelData("m", 2).awardNum);
        Assert.Equal(InfoBullet.allBullets.Count, new LevelData("m").bulletList.Count);
    }

    /// <summary>
    /// -1 moves from 94 to the next level, whose award is 10. At the last level it stays, and level
    /// 0 gives 3.
    /// </summary>
    [Fact]
    public void SetLevelCountMinusOneGoesToTheNextAndStaysAtTheLast()
    {
        Play.Fresh();
        Global global = new GameObject("Global").AddComponent<Global>();
        AwardType type = AwardType.none;
        int count = 0;

        global.setLevelCount(94);
        global.setLevelCount(-1);
        global.GetRandomAward(ref type, ref count);
        Assert.Equal(10, count);

        global.setLevelCount(global.levelCountMax - 1);
        global.setLevelCount(-1);
        global.GetRandomAward(ref type, ref count);
        Assert.Equal(10, count);
        global.setLevelCount(0);
        global.GetRandomAward(ref type, ref count);
        Assert.Equal(3, count);
    }

    /// <summary>
    /// At level 60 the award is 4, so a multiple of 2 gives 8 and 10+8 = 18. The next draw is back
    /// to 4, so the multiple applies once.
    /// </summary>
    [Fact]
    public void GetRandomAwardMultipliesOnceAndAddsTheItem()
    {
        Play.Fresh();
        Global global = new GameObject("Global").AddComponent<Global>();
        global.setLevelCount(60);
        global.SetAwardMultiple(2);
        AwardType type = AwardType.none;
        int count = 0;

        global.GetRandomAward(ref type, ref count);
        Assert.Equal(8, count);
        Assert.InRange((int)type, 0, 2);
        Assert.Equal(18, PlayerDatas.self.GetCount(type));

        global.GetRandomAward(ref type, ref count);
        Assert.Equal(4, count);
    }
}
