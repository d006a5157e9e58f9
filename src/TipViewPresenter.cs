/// <summary>
/// Shows a tip by hiding the panel, starting TipViewAni on its ui, setting the text and showing the
/// panel again.
/// </summary>
public class TipViewPresenter : ViewPresenterMono<TipViewPresenter, TipView>
{
    public void UpdateTipMessage(string message)
    {
        HidePanel();
        UIAnimation.Instance.TipViewAni(ViewComponent.ui);
        ViewComponent.UpdateTipMess(message);
        ShowPanel();
    }
}
