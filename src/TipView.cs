/*
 * Shows a text message in a tip view; Awake caches the root RectTransform in ui for other code and
 * attaches a TipViewPresenter.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TipView : ViewMono
{
    public const string txtMessage = "txtMessage";
    [HideInInspector]
    public RectTransform ui;

    protected override void Awake()
    {
        base.Awake();
        ui = ViewObject.GetComponent<RectTransform>();
        this.gameObject.AddComponent<TipViewPresenter>();
    }

    public void UpdateTipMess(string message)
    {
        TextDict[txtMessage].text = message;
    }
}
