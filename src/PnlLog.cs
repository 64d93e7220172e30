/*
 * Copies Unity's log stream into an on-screen text box. Awake clears the text, subscribes
 * HandleLog to Application.logMessageReceived and hides the box, and OnDestroy unsubscribes. Each
 * message is appended as a timestamped rich-text line. Warnings and errors add their stack trace,
 * and errors, exceptions and asserts also make the box visible.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PnlLog : UILogicBase
{
    public Text textContext;

    void Awake()
    {
        InitContext();
        BindAppLog();

        Hide();
    }

    void OnDestroy()
    {
        UnBindAppLog();
    }

    public void InitContext()
    {
        textContext.text = "\n";
    }

    public void UnBindAppLog()
    {
        Application.logMessageReceived -= HandleLog;
    }

    public void BindAppLog()
    {
        Application.logMessageReceived += HandleLog;
    }

    public void Hide()
    {
        textContext.gameObject.SetActive(false);
    }

    public void Show()
    {
        textContext.gameObject.SetActive(true);
    }

    /// <summary>
    /// Each kind gets its own color tag. Log entries end with a blank line. Warnings and errors
    /// instead add one indented line for each newline-separated piece of stackTrace.
    /// </summary>
    private void HandleLog(string condition, string stackTrace, UnityEngine.LogType type)
    {
        Debug.Log(type);
        if (type == LogType.Log)
        {
            textContext.text += string.Format("<color=#000000FF>[Log] -{0}  :  {1}</color>\n\n", DateTime.Now, condition);
        }
        else if (type == LogType.Warning)
        {
            textContext.text += string.Format("<color=#FFFF00FF>[Waring] -{0}  :  {1}</color>\n", DateTime.Now, condition);
            textContext.text += string.Format("<color=#000000FF>{0}</color>\n", "Stack Traceback:");
            string[] stackInfos = stackTrace.Split('\n');
            for (int i = 0; i < stackInfos.Length; i++)
            {
                textContext.text += string.Format("<color=#000000FF>        {0}</color>\n", stackInfos[i]);
            }
        }
        else if (type == LogType.Error || type == LogType.Exception || type == LogType.Assert)
        {
            textContext.text += string.Format("<color=#FF0000ff>[Error] -{0}  :  {1}</color>\n", DateTime.Now, condition);
            textContext.text += string.Format("<color=#000000FF>{0}</color>\n", "Stack Traceback:");
            string[] stackInfos = stackTrace.Split('\n');
            for (int i = 0; i < stackInfos.Length; i++)
            {
                textContext.text += string.Format("<color=#000000FF>        {0}</color>\n", stackInfos[i]);
            }
            Show();
        }
    }

    public void OnClearContext()
    {
        textContext.text = "\n";
    }

    public void OnTextBig()
    {
        textContext.fontSize++;
    }

    public void OnTextSmall()
    {
        textContext.fontSize--;
        // The floor is 10: at size 10 the decrement gives 9 and Max puts it back to 10. OnTextBig
        // has no upper limit.
        textContext.fontSize = Mathf.Max(10, textContext.fontSize);
    }

    public void OnToggleShow()
    {
        // activeInHierarchy is also false when a parent is inactive, in which case this calls
        // Show.
        bool show = textContext.gameObject.activeInHierarchy;
        if (show)
        {
            Hide();
        }
        else
        {
            Show();
        }
    }
}
