/// <summary>
/// Names the UI panels. GameScene registers one prefab per value by its InfoUILogicToPrefab path.
/// </summary>
public enum UILogicGlobalEnum
{
    PnlMain,
    PnlLevel,
    PnlFight,
    PnlLog,
    PnlConfirmDialogDead,
    PnlConfirmDialogNext,
    PnlShop,
    PnlConfirmDialogLogicDeadGoShop,
    PnlPaySucceedDialogLogic,
    PnlExplainLogic,
    PnlGuideLogic,
    PnlConfirmDialogLogicDeadPlayAd,
    PnlConfirmDialogNextAwardAd,
    PnlDialog
}
