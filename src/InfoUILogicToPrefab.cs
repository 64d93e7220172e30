/*
 * Maps each UI panel enum value to the path string of its prefab in one shared static dictionary
 * that any code can read or change.
 */
using System.Collections.Generic;

public class InfoUILogicToPrefab
{
    /// <summary>
    /// Public and static, so it is built once when the class is first used and can be written from
    /// anywhere. Reading an enum value that is not listed here through the indexer throws
    /// KeyNotFoundException. A duplicate key in this initializer would make type initialization
    /// fail.
    /// </summary>
    public static Dictionary<UILogicGlobalEnum, string> data = new Dictionary<UILogicGlobalEnum, string>
    {
        {UILogicGlobalEnum.PnlMain, "Prefabs/UI/PnlMain_CN"},
        {UILogicGlobalEnum.PnlLevel, "Prefabs/UI/PnlLevel"},
        {UILogicGlobalEnum.PnlFight, "Prefabs/UI/PnlFight"},
        {UILogicGlobalEnum.PnlLog, "Prefabs/UI/PnlLog"},
        {UILogicGlobalEnum.PnlConfirmDialogDead, "Prefabs/UI/PnlConfirmDialogDead_CN"},
        {UILogicGlobalEnum.PnlConfirmDialogNext, "Prefabs/UI/PnlConfirmDialogNext_CN"},
        {UILogicGlobalEnum.PnlShop, "Prefabs/UI/PnlShop_CN"},
        {UILogicGlobalEnum.PnlConfirmDialogLogicDeadGoShop, "Prefabs/UI/PnlConfirmDialogDeadGoShop_CN"},
        {UILogicGlobalEnum.PnlPaySucceedDialogLogic, "Prefabs/UI/PnlPaySucceedDialog_CN"},
        {UILogicGlobalEnum.PnlExplainLogic, "Prefabs/UI/PnlExplain"},
        {UILogicGlobalEnum.PnlGuideLogic, "Prefabs/UI/PnlGuide_CN"},
        {UILogicGlobalEnum.PnlConfirmDialogLogicDeadPlayAd, "Prefabs/UI/PnlConfirmDialogLogicDeadPlayAd"},
        {UILogicGlobalEnum.PnlConfirmDialogNextAwardAd, "Prefabs/UI/PnlConfirmDialogNextAwardAd"},
        {UILogicGlobalEnum.PnlDialog, "Prefabs/UI/PnlDialog"}
    };
}
