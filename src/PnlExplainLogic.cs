/*
 * Steps through a list of tip objects and shows one at a time. Init hides every tip at Start, and
 * each OnClick hides the previous tip and shows the next. A click after the last tip resets the
 * counter, destroys the explain panel and calls onFinishCallBack if one is set.
 */
using UnityEngine.UI;
using UnityEngine;


public class PnlExplainLogic : UILogicBase
{

    public GameObject[] TipGos;
    public Button BtnScreen;

   
    int curTipCount = 0;
    GameObject preGo;

    public delegate void OnFinishCallBack();
    public OnFinishCallBack onFinishCallBack;

    private void Start()
    {
        Init();
    }

    void Init()
    {

        // Tips are hidden only when the array is not empty and BtnScreen is also assigned.
        if (TipGos != null && TipGos.Length > 0 && BtnScreen != null)
        {
            for (int i = 0; i < TipGos.Length; ++i)
            {
                var go = TipGos[i];
                go.SetActive(false);
            }
        }

    }

    public void OnClick()
    {
        // With three tips, clicks one to three show tips 0, 1 and 2, and the fourth click closes
        // the panel.
        if (curTipCount < TipGos.Length)
        {
            if (preGo != null)
                preGo.SetActive(false);
            TipGos[curTipCount].SetActive(true);
            preGo = TipGos[curTipCount];
            curTipCount++;
        }
        else
        {
            preGo = null;
            curTipCount = 0;
            UIManager.self.DestoryUILogic(UILogicGlobalEnum.PnlExplainLogic);
            if (onFinishCallBack != null)
                onFinishCallBack();
        }
    }

}
