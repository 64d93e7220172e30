/*
 * Drives the whole game through typed commands, as a player would. Each test starts a fresh
 * install with Play.Start and clicks, presses, releases and waits through Play.Run. It then reads
 * panels with Play.Open and saved counts through PlayerDatas. Waits stand in for the frames that
 * animations, enemies and dialogs need, so their lengths matter: a shorter wait can find a panel
 * not yet open or an effect not yet finished.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class JobTests
{
    /// <summary>
    /// Reads the player's current count of one award type from the loaded player data.
    /// </summary>
    static long Count(AwardType type)
    {
        return PlayerDatas.self.GetCount(type);
    }

    /// <summary>
    /// On a fresh start, the menu panel is expected to be open and the log text hidden. The camera
    /// is expected to take the background colour of the "Menu" fashion.
    /// </summary>
    [Fact]
    public void StartOpensTheMenuWithTheLogHidden()
    {
        Play.Start();

        Assert.NotNull(Play.Open<PnlMainLogic>());
        Assert.False(Play.Open<PnlLog>().textContext.gameObject.activeSelf);
        Assert.Equal(InfoLevelFashion.allLevelFashion["Menu"].backgroundColor, Camera.main.backgroundColor);
    }

    /// <summary>
    /// The wait of 2 gives the level list time to appear. Buttons are told apart by their
    /// TextLevelName child. With nothing passed, 99 of the 100 show their lock, so only level 1 is
    /// open. Clicking the locked level 2 leaves the list open and spawns no player.
    /// </summary>
    [Fact]
    public void PlayListsTheLevelsLockedPastThePassedOnes()
    {
        Play.Start();
        Play.Run("click PnlMainLogic.OnClickPlayBtn", "wait 2");

        var buttons = Host.Live<Button>().Where(b => b.transform.Find("TextLevelName") != null).ToList();
        Assert.Equal(100, buttons.Count);
        Assert.Equal("100", buttons[99].transform.Find("TextLevelName").GetComponent<Text>().text);
        Assert.Equal(99, buttons.Count(b => b.transform.Find("ImgLock").gameObject.activeSelf));
        Assert.Null(Play.Open<PnlMainLogic>());

        Play.Run("click 2", "wait 0.1");
        Assert.NotNull(Play.Open<PnlLevelLogic>());
        Assert.True(Global.self.playerInstance == null);

        Play.Run("click PnlLevelLogic.OnClickBackBtn", "wait 0.1");
        Assert.NotNull(Play.Open<PnlMainLogic>());
        Assert.Null(Play.Open<PnlLevelLogic>());
    }

    [Fact]
    public void ShopAndBackFromTheMenuAndExitEndsTheRun()
    {
        Play.Start();
        Play.Run("click PnlMainLogic.OnClickShopBtn", "wait 0.1");
        Assert.NotNull(Play.Open<PnlShop>());
        Assert.Null(Play.Open<PnlMainLogic>());

        Play.Run("click PnlShop.OnClickBackBtn", "wait 0.1");
        Assert.Null(Play.Open<PnlShop>());
        Assert.NotNull(Play.Open<PnlMainLogic>());

        Play.Run("click PnlMainLogic.OnClickExitBtn");
        Assert.True(Application.quitRequested);
    }

    /// <summary>
    /// Play.Level unlocks level 32 first. Its map, three enemies, counts of 10 and the "4" fashion
    /// colour are read back from the open fight.
    /// </summary>
    [Fact]
    public void AnUnlockedLevelOpensItsMapWithTheFightPanel()
    {
        Play.Start();
        Play.Level(32);

        Assert.Equal("Prefabs/Map/Map_4_12", Global.self.nextMap);
        Assert.Equal(3, Global.self.enemies.Count);
        Assert.True(Global.self.playerInstance != null);
        var fight = Play.Open<PnlFightLogic>();
        Assert.Equal(new[] { "10", "10", "10" }, new[] { fight.TextHeartCount.text, fight.TextWeaponCount.text, fight.TextBulletCount.text });
        Assert.Equal(InfoLevelFashion.allLevelFashion["4"].backgroundColor, Camera.main.backgroundColor);
    }

    /// <summary>
    /// Pressing the joystick at (0,10) for one second is expected to move the player up by more
    /// than half a unit. Its x is expected to stay 0 to three places, and the camera is expected to
    /// follow to two places. The speed button then adds more than two units within half a second.
    /// </summary>
    [Fact]
    public void TheJoystickMovesThePlayerAndTheSpeedButtonPushesIt()
    {
        Play.Start();
        Play.Level(2);
        Transform player = Global.self.playerInstance.transform;

        Play.Run("wait 0.5");
        Assert.Equal(0, player.position.x);
        Play.Run("press PnlFightLogic.MoveJoyStick 0 10", "wait 1", "release PnlFightLogic.MoveJoyStick", "wait 1");
        float moved = player.position.y;
        Assert.True(moved > 0.5f);
        Assert.Equal(0, player.position.x, 3);
        Assert.Equal(moved, Camera.main.transform.position.y, 2);

        Play.Run("click PnlFightLogic.OnClickSpeedBtn", "wait 0.5");
        Assert.True(player.position.y > moved + 2);
    }

    /// <summary>
    /// Holding attack for one second is expected to remove one of the three enemies. Two more
    /// seconds clear the rest. The fight panel then closes, the award-ad dialog opens, and the
    /// passed count becomes 2, both in Global and in PlayerPrefs.
    /// </summary>
    [Fact]
    public void AttackShootsTheNearestEnemyAndTheLastOnePassesTheLevel()
    {
        Play.Start();
        Play.Level(2);

        Play.Run("press PnlFightLogic.BtnAttack", "wait 1");
        Assert.Equal(2, Global.self.enemies.Count);
        Assert.NotNull(Play.Open<PnlFightLogic>());

        Play.Run("wait 2");
        Assert.Empty(Global.self.enemies);
        Assert.Null(Play.Open<PnlFightLogic>());
        Assert.NotNull(Play.Open<PnlConfirmDialogLogicNextAwardAd>());
        Assert.Equal(2, Global.self.passedLevelCount);
        Assert.Equal(2, PlayerPrefs.GetInt("PASSED_LEVEL_COUNT"));
    }

    /// <summary>
    /// After spending 9 of the 10 weapons, one weapon is left. The bullet button drops a powerup
    /// more than a unit from the player and shows 9 bullets. Moving the powerup onto the player
    /// makes it pick the powerup up and take its bullet id.
    /// </summary>
    [Fact]
    public void ItemButtonsPutAPowerupBesideThePlayerThatItTakes()
    {
        Play.Start();
        PlayerDatas.self.SubItem(AwardType.weapon, 9);
        Play.Level(2);
        var fight = Play.Open<PnlFightLogic>();
        PlayerScript player = Play.Player;

        Play.Run("click PnlFightLogic.OnBtnRandomBulletBesidePlayer", "wait 0.1");
        GameObject powerup = Assert.Single(Global.self.powerups);
        Assert.True(Vector3.Distance(powerup.transform.position, player.transform.position) > 1);
        Assert.Equal("9", fight.TextBulletCount.text);
        int bulletId = powerup.GetComponent<Powerup>().bulletId;

        powerup.transform.position = player.transform.position;
        Play.Run("wait 0.1");
        Assert.Empty(Global.self.powerups);
        Assert.Equal(bulletId, player.bulletId);

        // The last weapon brings the count to 0 and hides the weapon button. Once picked up, the
        // weapon becomes the player's only child.
        Play.Run("click PnlFightLogic.OnBtnRandomWeaponBesidePlayer", "wait 0.1");
        Assert.Equal(0, Count(AwardType.weapon));
        Assert.False(fight.BtnWeapon.gameObject.activeSelf);
        powerup = Global.self.powerups[0];
        int weaponId = powerup.GetComponent<Powerup>().weaponId;
        powerup.transform.position = player.transform.position;
        Play.Run("wait 0.1");
        Assert.Equal(weaponId, player.weaponId);
        Assert.Equal(1, player.transform.childCount);
    }

    /// <summary>
    /// Leaving the fight is expected to remove the player and every enemy, unlock the camera and
    /// restore the menu colour while the level list shows.
    /// </summary>
    [Fact]
    public void BackFromTheFightGoesToTheLevelListAndTheMenuMap()
    {
        Play.Start();
        Play.Level(2);
        Play.Run("click PnlFightLogic.OnClickBackBtn", "wait 0.1");

        Assert.Null(Play.Open<PnlFightLogic>());
        Assert.NotNull(Play.Open<PnlLevelLogic>());
        Assert.True(Global.self.playerInstance == null);
        Assert.Empty(Global.self.enemies);
        Assert.False(Global.self.lockCamera);
        Assert.Equal(InfoLevelFashion.allLevelFashion["Menu"].backgroundColor, Camera.main.backgroundColor);
    }

    /// <summary>
    /// Single throws unless exactly one of the three award items is active, so this also checks
    /// that only one award is shown.
    /// </summary>
    static string ShownAward()
    {
        var next = Play.Open<PnlConfirmDialogLogicNext>();
        var shown = new[] { next.ItemHeart, next.ItemWeapon, next.ItemBullet }.Single(item => item.activeSelf);
        return shown.transform.Find("TextC_ItemValue").GetComponent<Text>().text;
    }

    /// <summary>
    /// Level 2 gives an award of 3. The ad's OK doubles it to 6, so the three counts sum to
    /// 10+10+10+6 = 36. Cancel on the next level shows the undoubled 3.
    /// </summary>
    [Fact]
    public void TheAwardAdDoublesTheAwardAndNextOpensTheNextLevel()
    {
        Play.Start();
        Play.Level(2);
        Play.KillEnemies();
        Play.Run("click PnlConfirmDialogLogicNextAwardAd.OkBtn", "wait 0.1");

        Assert.Null(Play.Open<PnlConfirmDialogLogicNextAwardAd>());
        Assert.Equal("6", ShownAward());
        Assert.Equal(36, Count(AwardType.heart) + Count(AwardType.weapon) + Count(AwardType.bullet));

        Play.Run("click PnlConfirmDialogLogicNext.BtnNext", "wait 0.1");
        Assert.Null(Play.Open<PnlConfirmDialogLogicNext>());
        Assert.Equal("Prefabs/Map/Map_2_3", Global.self.nextMap);
        Assert.NotNull(Play.Open<PnlFightLogic>());

        Play.KillEnemies();
        Play.Run("click PnlConfirmDialogLogicNextAwardAd.CancelBtn", "wait 0.1");
        Assert.Equal("3", ShownAward());
    }

    /// <summary>
    /// Placing the player at (1,1) lets the enemies kill it within ten seconds. OK spends a heart
    /// (10 to 9) and revives it at deadPosition. A hit of 99 right after the revival only brings hp
    /// to 5, while one after 2.1 seconds kills it. Cancel replays the map with the player at the
    /// origin, three enemies and no heart spent.
    /// </summary>
    [Fact]
    public void DeathWithAHeartRevivesAtTheDeathSpotOrPlaysTheMapAgain()
    {
        Play.Start();
        Play.Level(2);
        Global.self.playerInstance.transform.position = new Vector3(1, 1, 0);

        Play.Run("wait 10");
        Assert.True(Global.self.playerInstance == null);
        Assert.Null(Play.Open<PnlFightLogic>());
        Play.Run("click PnlConfirmDialogLogicDead.OkBtn", "wait 0.1");
        Assert.Equal(9, Count(AwardType.heart));
        Assert.Equal(PlayerScript.deadPosition, (Vector2)Global.self.playerInstance.transform.position);
        Assert.NotNull(Play.Open<PnlFightLogic>());
        Play.Player.DoDamage(99);
        Assert.Equal(5, Play.Player.hp);

        Play.Run("wait 2.1");
        Play.Player.DoDamage(99);
        Play.Run("wait 0.1", "click PnlConfirmDialogLogicDead.CancelBtn", "wait 0.1");
        Assert.Equal(Vector3.zero, Global.self.playerInstance.transform.position);
        Assert.Equal(3, Global.self.enemies.Count);
        Assert.Equal(9, Count(AwardType.heart));
    }

    [Fact]
    public void DeathWithoutAHeartGoesToTheShopOrPlaysAnAd()
    {
        Play.Start();
        PlayerDatas.self.SubItem(AwardType.heart, 10);
        Play.Level(2);
        Random.InitState(1);
        Play.Player.DoDamage(99);
        Play.Run("wait 0.1", "click PnlConfirmDialogLogicDeadGoShop.OkBtn", "wait 0.1", "click PnlShop.OnClickBackBtn", "wait 0.1");
        Assert.Null(Play.Open<PnlShop>());

        Play.Run("click PnlConfirmDialogLogicDeadGoShop.OkBtn", "wait 0.1", "click PnlShop.HandlePurchaseResult heart_1 true",
            "wait 0.1", "click PnlPaySucceedDialogLogic.BtnOK", "wait 0.1", "click PnlShop.OnClickBackBtn", "wait 0.1");
        Assert.Null(Play.Open<PnlConfirmDialogLogicDeadGoShop>());
        Play.Run("click PnlConfirmDialogLogicDead.OkBtn", "wait 2.1");
        Assert.Equal(0, Count(AwardType.heart));

        Random.InitState(0);
        Play.Player.DoDamage(99);
        Play.Run("wait 0.1", "click PnlConfirmDialogLogicDeadPlayAd.OkBtn", "wait 0.1");
        Assert.True(Global.self.playerInstance != null);
        Assert.NotNull(Play.Open<PnlFightLogic>());
        Assert.Null(Play.Open<PnlConfirmDialogLogicDeadPlayAd>());
    }

    /// <summary>
    /// The buy button only logs a charge request and leaves hearts at 10. A product id without the
    /// underscore is refused with a logged message. heart_10 adds 10 (to 20) and hides the main
    /// canvas until the pay-succeeded dialog's OK.
    /// </summary>
    [Fact]
    public void BuyingInTheShopIsUnpaidAndAPurchaseResultAddsTheItems()
    {
        Play.Start();
        var logs = new List<string>();
        Application.logMessageReceived += (condition, stackTrace, type) => logs.Add(condition);
        Play.Run("click PnlMainLogic.OnClickShopBtn", "wait 0.1", "click PnlShop.OnClickBuyForHeart_x10");
        Assert.Contains(logs, log => log.StartsWith("TalkingData: charge request stand-in-1 heartx10"));
        Assert.Equal(10, Count(AwardType.heart));

        Play.Run("click PnlShop.HandlePurchaseResult heart10 true");
        Assert.Contains("productId : heart10 格式不对", logs);

        Play.Run("click PnlShop.HandlePurchaseResult heart_10 true", "wait 0.1");
        Assert.Equal(20, Count(AwardType.heart));
        var dialog = Play.Open<PnlPaySucceedDialogLogic>();
        Assert.Equal("10", dialog.ItemHeart.transform.Find("TextC_ItemValue").GetComponent<Text>().text);
        Assert.False(UIManager.self.GetMainCanvasObj().activeSelf);

        Play.Run("click PnlPaySucceedDialogLogic.BtnOK", "wait 0.1");
        Assert.True(UIManager.self.GetMainCanvasObj().activeSelf);
        Assert.Null(Play.Open<PnlPaySucceedDialogLogic>());
    }

    /// <summary>
    /// Each guide action is expected to bring up the next tip: move, then speed, then attack, then
    /// bullet, then item attack, then weapon, then star. The bullet handed out during the guide
    /// leaves the count at 10. Finishing the guide passes level 1.
    /// </summary>
    [Fact]
    public void TheGuideLevelWalksThroughItsStepsAndUnlocksLevelTwo()
    {
        Play.Start();
        Play.Level(1);
        var guide = Play.Open<PnlGuideLogic>();
        var fight = Play.Open<PnlFightLogic>();
        Assert.True(guide.NegoMoveTipsGo.activeSelf);
        Assert.False(fight.BtnAttackGo.activeSelf);

        Play.Run("press PnlFightLogic.MoveJoyStick 10 0", "wait 0.2", "release PnlFightLogic.MoveJoyStick");
        Assert.True(guide.NegoGoTipsGo.activeSelf);
        Play.Run("click PnlFightLogic.OnClickSpeedBtn", "wait 0.5");
        Assert.True(guide.NegoAttackTipsGo.activeSelf);
        Assert.Equal(3, Global.self.enemies.Count);

        // The enemies come around the player while the push still carries it, so how long they
        // take varies; the attack stops once they are gone.
        Play.Run("press PnlFightLogic.BtnAttack");
        // At most 50 waits of 0.1, so the attack is held for up to five seconds.
        for (int i = 0; i < 50 && !guide.NegoBulletTipsGo.activeSelf; i++)
        {
            Play.Run("wait 0.1");
        }
        Play.Run("release PnlFightLogic.BtnAttack");
        Assert.True(guide.NegoBulletTipsGo.activeSelf);
        Play.Run("click PnlFightLogic.OnBtnRandomBulletBesidePlayer", "wait 0.1");
        Assert.True(guide.NegoItemAttackGo.activeSelf);
        Assert.Equal(10, Count(AwardType.bullet));

        Play.Run("press PnlFightLogic.BtnAttack", "wait 3", "release PnlFightLogic.BtnAttack");
        Assert.True(guide.NegoWeaponTipsGo.activeSelf);
        Play.Run("click PnlFightLogic.OnBtnRandomWeaponBesidePlayer", "press PnlFightLogic.BtnAttack", "wait 3");
        Assert.True(guide.NegoStarTipsGo.activeSelf);
        Assert.NotNull(Play.Open<PnlConfirmDialogLogicNextAwardAd>());
        Assert.Equal(1, Global.self.passedLevelCount);
    }

    /// <summary>
    /// An error log opens the hidden text and appends the message. The test expects the big button
    /// to give a font size of 15, and seven small clicks from there to leave it at 10. Clearing
    /// leaves a single newline.
    /// </summary>
    [Fact]
    public void TheLogPanelShowsErrorsAndItsButtonsWork()
    {
        Play.Start();
        Text text = Play.Open<PnlLog>().textContext;
        Debug.LogError("boom");
        Assert.True(text.gameObject.activeSelf);
        Assert.Contains("boom", text.text);

        Play.Run("click PnlLog.OnToggleShow");
        Assert.False(text.gameObject.activeSelf);
        Play.Run("click PnlLog.OnToggleShow", "click PnlLog.OnTextBig");
        Assert.True(text.gameObject.activeSelf);
        Assert.Equal(15, text.fontSize);
        Play.Run(Enumerable.Repeat("click PnlLog.OnTextSmall", 7).ToArray());
        Assert.Equal(10, text.fontSize);
        Play.Run("click PnlLog.OnClearContext");
        Assert.Equal("\n", text.text);
    }

    /// <summary>
    /// No tip shows before the first click. Two clicks show only the second tip. Four clicks run
    /// the finish callback and close the panel.
    /// </summary>
    [Fact]
    public void ExplainShowsATipAClickThenClosesAndDialogOkCloses()
    {
        Play.Start();
        var explain = (PnlExplainLogic)UIManager.self.CreateUILogic(UILogicGlobalEnum.PnlExplainLogic);
        bool finished = false;
        explain.onFinishCallBack = () => finished = true;
        Play.Run("wait 0.1");
        Assert.DoesNotContain(explain.TipGos, tip => tip.activeSelf);

        Play.Run("click PnlExplainLogic.OnClick", "click PnlExplainLogic.OnClick");
        Assert.Equal(new[] { false, true, false }, explain.TipGos.Select(tip => tip.activeSelf));
        Play.Run("click PnlExplainLogic.OnClick", "click PnlExplainLogic.OnClick", "wait 0.1");
        Assert.True(finished);
        Assert.Null(Play.Open<PnlExplainLogic>());

        UIManager.self.CreateUILogicInTop(UILogicGlobalEnum.PnlDialog);
        Play.Run("wait 0.1", "click PnlDialog.DialogBtnOk", "wait 0.1");
        Assert.Null(Play.Open<PnlDialog>());
    }

    /// <summary>
    /// The blur camera renders into the texture the RawImage shows. The capture has read nothing at
    /// 0.2 seconds but reads the capture camera's target by 0.3. No temporary render textures stay
    /// out. Turning the blur off and on again gives the RawImage a new, non-null target. The impact
    /// effect still exists at 0.9 seconds and is gone by 1.1.
    /// </summary>
    [Fact]
    public void TheBlurCameraAndTheCaptureAndTheImpactRunThroughTheFrames()
    {
        Play.Start();
        CellImageEffect blur = Play.Open<CellImageEffect>();
        Camera blurCamera = blur.GetComponent<Camera>();
        Assert.Same(blurCamera.targetTexture, Play.Open<RawImage>().texture);
        CameraCapture capture = Play.Open<CameraCapture>();

        Play.Run("wait 0.2");
        Assert.Null(capture.texture.readFrom);
        Play.Run("wait 0.1");
        Assert.Same(capture.GetComponent<Camera>().targetTexture, capture.texture.readFrom);
        Assert.True(blur.enabled);
        Assert.Equal(0, RenderTexture.temporaryCount);

        blur.enabled = false;
        blur.enabled = true;
        Play.Run("wait 0.1");
        Assert.Same(Play.Open<RawImage>().texture, blurCamera.targetTexture);
        Assert.True(blurCamera.targetTexture != null);

        GameObject impact = Object.Instantiate(Resources.Load<GameObject>("Prefabs/Effect/Impact"));
        Play.Run("wait 0.9");
        Assert.True(impact != null);
        Play.Run("wait 0.2");
        Assert.True(impact == null);
    }
}
