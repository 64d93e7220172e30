/*
 * Builds the level-select list by cloning a template button once per level and locking levels past
 * the passed count. Clicks on open levels load the chosen map. Index 0 loads its map without
 * opening PnlFight, while higher indices swap this panel for PnlFight first. The back button
 * returns to PnlMain.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PnlLevelLogic : UILogicBase
{
    public GameObject btnLevelTemplate;

    void Start()
    {
        StartCoroutine(InitLevelBtns());
    }

    /// <summary>
    /// 初始化关卡按钮
    /// </summary>
    /// <returns></returns>
    private IEnumerator InitLevelBtns()
    {
        int passedLevelCount = Global.self.passedLevelCount;

        for (int i = 0; i < Global.self.levelCountMax; i++)
        {
            // One button is made per frame, each as an active sibling of the template.
            GameObject btnLevelObj = UIManager.self.InstantiatePrefab(btnLevelTemplate, btnLevelTemplate.transform.parent);
            btnLevelObj.SetActive(true);

            // 没有通过的关卡添加遮罩
            if (i > passedLevelCount)
            {
                GameObject go = btnLevelObj.transform.Find("ImgLock").gameObject;
                go.SetActive(true);
            }

            // 设置按钮关卡名字
            GameObject textLevelNameGo = btnLevelObj.transform.Find("TextLevelName").gameObject;
            Text textCom = textLevelNameGo.GetComponent<Text>();
            textCom.text = (i + 1).ToString();

            // The index is copied on each pass because all closures share the for-loop variable.
            // Capturing i directly would give every button the final value.
            int btnLevelIndex = i;
            Button btnCom = btnLevelObj.GetComponent<Button>();
            btnCom.onClick.AddListener(() =>
            {
                OnBtnLevelClick(btnLevelIndex);
            });

            yield return null;
        }
    }

    /// <summary>
    /// 跳转到下一个地图
    /// </summary>
    private void DoNextLevel(int i)
    {
        UIManager.self.DestoryUILogic(UILogicGlobalEnum.PnlLevel);
        UIManager.self.CreateUILogic(UILogicGlobalEnum.PnlFight);

        Global.self.gotoNextMapByIndex(i);
        Global.self.setLevelCount(i);
    }

    /// <summary>
    /// 点击进入关卡按钮
    /// </summary>
    /// <param name="i"></param>
    private void OnBtnLevelClick(int i)
    {
        // Locked indices only play the click sound. Index 0 creates no PnlFight here;
        // UIGuideMgr.Init creates one itself.
        if (i <= Global.self.passedLevelCount)
        {
            // 第一个关卡为引导关卡
            if (i == 0)
            {
                UIManager.self.DestoryUILogic(UILogicGlobalEnum.PnlLevel);

                Global.self.gotoNextMapByIndex(i);
                Global.self.setLevelCount(i);
            }
            else
            {
                DoNextLevel(i);
            }
        }

        Audio.playClick();
    }

    /// <summary>
    /// 点击返回按钮
    /// </summary>
    public void OnClickBackBtn()
    {
        UIManager.self.DestoryUILogic(UILogicGlobalEnum.PnlLevel);
        UIManager.self.CreateUILogic(UILogicGlobalEnum.PnlMain);
        Audio.playClick();
    }
}
