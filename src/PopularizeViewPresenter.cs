/*
 * Shows a promotion panel at most three times and opens one of three download pages chosen by
 * index.
 */
using UnityEngine;

public class PopularizeViewPresenter : ViewPresenterMono<PopularizeViewPresenter, PopularizeView>
{
    protected override void Execute(ViewEvent ve, object o)
    {
        if (ve == ViewEvent.Game3)
        {
            OpenDownLoad((int) o);
        }
    }

    private void OpenDownLoad(int index)
    {
        switch (index)
        {
            case 0:
                GameManager.OpenDownload("com.moto.speed.city.racing.obdelin");
                break;
            case 1:
                GameManager.OpenDownload("com.city.real.drift.racing.driving.obdelin");
                break;
            case 2:
                GameManager.OpenDownload("com.street.racing.car.traffic.speed.obdelin");
                break;
        }
    }

    public override void ShowPanel()
    {
        // tgcount rises on every call, so from the fourth call on the panel stays hidden. Index
        // values other than 0 to 2 open nothing.
        GameMgr.Instance.tgcount++;
        if (GameMgr.Instance.tgcount > 3)
        {
            return;
        }

        base.ShowPanel();
    }
}
