/*
 * Shows the share panel and opens one of two download pages. ShowPanelAndMore also hides the yes
 * and no buttons, using the view cached in InitPanel.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ShareViewPresenter : ViewPresenterMono<ShareViewPresenter, ShareView>
{
    private ShareView shareView;

    protected override void InitPanel()
    {
        base.InitPanel();
        shareView = ViewComponent;
    }

    public void ShowPanelAndMore()
    {
        ShowPanel();
        shareView.HideYesNo();
    }

    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Game1:
                GameManager.OpenDownload("com.moto.speed.city.racing.obdelin");
                break;
            case ViewEvent.Game2:
                GameManager.OpenDownload("com.city.real.drift.racing.driving.obdelin");
                break;
            default:
                // Any other event throws before the click sound, so only the two download buttons
                // may send events to this presenter.
                throw new ArgumentOutOfRangeException();
        }

        SoundManager.Instance.PlayAudio(MusicName.click);
    }
}
