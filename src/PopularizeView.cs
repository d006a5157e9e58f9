/*
 * Shows a promotion panel with a randomly chosen entry and sends Game3 with that entry's index.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PopularizeView : ViewMono
{
    public Image TGIcon;
    public Image TGXc;
    public int index;
    public Sprite [] icons;
    public Sprite [] xcs;
    public string [] tgNane;

    protected override void Awake()
    {
        base.Awake();
        this.gameObject.AddComponent<PopularizeViewPresenter>();
    }

    protected override bool HandButton(GameObject btn)
    {
        switch (btn.name)
        {
            case "btnClose":
                HidePanel();
                break;
            case "btnGame3":
                OnSendMessage(ViewEvent.Game3,index);
                break;
        }

        SoundManager.Instance.PlayAudio(MusicName.click);
        return true;
    }

    

    /// <summary>
    /// The integer Random.Range excludes its max, so index runs from 0 to icons.Length-1; xcs and
    /// tgNane must be at least as long as icons.
    /// </summary>
    public override void ShowPanel()
    {
        base.ShowPanel();
        index = UnityEngine.Random.Range(0, icons.Length);
        TGIcon.sprite = icons[index];
        TGXc.sprite = xcs[index];
        TextDict["txtTgName"].text = tgNane[index];
    }


}
