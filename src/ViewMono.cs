/*
 * Base class for UI panels. Awake scans ViewObject and its children, inactive ones included, for
 * Button, Text and Image components whose names start with btn, txt or img, and stores them by
 * name; it then calls the InitPanel hook. Each collected button's click goes to the virtual
 * HandButton, which subclasses override to report events through OnSendMessage. ShowPanel and
 * HidePanel toggle the ViewObject root.
 */
using System.Collections.Generic;
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ViewMono:MonoBehaviour {

    public delegate void ViewDelegate(ViewEvent ve,object o=null);
    /// <summary>
    /// 按钮名称前准
    /// </summary>
    public const string BTN = "btn";
    /// <summary>
    /// image名称前准
    /// </summary>
    public const string IMG = "img";
    /// <summary>
    /// text名称前准
    /// </summary>
    public const string TXT = "txt";
    /// <summary>
    /// 视图通知外部对象，它所关心的事件代理，通知时不通知自己
    /// </summary>
    public ViewDelegate OnSendMessage;
    /// <summary>
    /// panel root object
    /// </summary>
    [SerializeField]
    protected GameObject ViewObject;
    /// <summary>
    /// Keyed by GameObject name; when names repeat, an error is logged and the last component found
    /// replaces the earlier entry.
    /// </summary>
    protected Dictionary<string,Button> ButtonDict = new Dictionary<string,Button>();
    protected Dictionary<string,Text> TextDict = new Dictionary<string,Text>();
    protected Dictionary<string,Image> ImgDict = new  Dictionary<string,Image>();


    /// <summary>
    /// ViewObject must be assigned before Awake, since each Init method reads it; InitPanel runs
    /// last so overrides see filled dictionaries.
    /// </summary>
    protected virtual void Awake()
    {
        InitButton();
        InitText();
        InitImg();
        InitPanel();
    }
    protected virtual void InitPanel()
    {

    }
    protected virtual void InitButton()
    {
        //遍历指定gameObject及其所有子类的Buttion组件，将组件存入到dic里
        Button[] buttons = ViewObject.transform.GetComponentsInChildren<Button>(true);
        foreach (Button button in buttons)
        {
            //判断名字是否以“btn”开头
            if (button.name.StartsWith(BTN))
            {
                if (ButtonDict.ContainsKey(button.name))
                {
                    Debug.LogError(" Button has key");
                }
                //为每个按钮绑定点击方法
                button.onClick.AddListener(() =>
                {
                    HandButton(button.gameObject);
                });
                ButtonDict[button.name] = button;
            }
        }
    }

    protected virtual Button GetButton(string key)
    {
        // Returns null for an unknown key, whereas indexing ButtonDict directly throws
        // KeyNotFoundException.
        if (ButtonDict.ContainsKey(key))
        {
            return ButtonDict[key];
        }
        return null;
    }
    protected virtual void InitText()
    {
        //遍历指定gameObject及其所有子类的Text组件，将组件存入到dic里
        Text[] texts = ViewObject.transform.GetComponentsInChildren<Text>(true);
        foreach (Text text in texts)
        {
            //判断名字是否以“txt”开头
            if (text.name.StartsWith(TXT))
            {
                if (TextDict.ContainsKey(text.name))
                {
                    Debug.LogError(" TextDict has key:" + text.name);
                }
                TextDict[text.name] = text;
            }
        }
    }
    protected virtual void InitImg()
    {
        //遍历指定gameObject及其所有子类的Image组件，将组件存入到dic里
        Image[] imgs = ViewObject.transform.GetComponentsInChildren<Image>(true);
        foreach (Image img in imgs)
        {
            //判断名字是否以“img”开头
            if (img.name.StartsWith(IMG))
            {
                if (ImgDict.ContainsKey(img.name))
                {
                    Debug.LogError(" ImgDict has key");
                }
                ImgDict[img.name] = img;
            }
        }
    }
    /// <summary>
    /// 处理按钮的监听事件，子类中重写此方法，当此方法没有被子类重写时，最后则调用的是父类的方法
    /// </summary>
    /// <param name="btn"></param>
    /// <returns></returns>
    protected virtual bool HandButton(GameObject btn)
    {
        // Returns true when no listener is attached, which overrides such as OverView treat as
        // handled and return early; false lets the subclass handle the click.
        if (OnSendMessage == null)
        {
            return true;
        }
        return false;
    }
    //设置ui控件可否点击
    protected virtual void SetButtonInteractable(string key, bool flag)
    {
        // Unknown keys are ignored without error here and in the two setters below.
        if (ButtonDict.ContainsKey(key))
        {
            ButtonDict[key].interactable = flag;
        }
    }

    protected virtual void SetButtonActive(string key, bool flag)
    {
        if (ButtonDict.ContainsKey(key))
        {
            ButtonDict[key].gameObject.SetActive(flag);
        }
    }
    protected virtual void SetImageState(string key, bool flag)
    {
        if (ImgDict.ContainsKey(key))
        {
            ImgDict[key].gameObject.SetActive(flag);
        }
    }
    /// <summary>
    /// 显示Panel的方法
    /// </summary>
    public virtual void ShowPanel()
    {
        // Checks only activeSelf, so a root under an inactive parent stays hidden in the
        // hierarchy.
        if (!ViewObject.activeSelf)
        {
            ViewObject.SetActive(true);
        }
    }
    /// <summary>
    /// 隐藏Panel的方法
    /// </summary>
    public virtual void HidePanel()
    {
        if (ViewObject.activeSelf)
        {
            ViewObject.SetActive(false);
        }
    }

}
