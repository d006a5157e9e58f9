/*
 * Base for every presenter. On Awake it takes the view on the same object, sets the static
 * Instance, one per presenter type, and subscribes Execute to the view's OnSendMessage in
 * InitPanel. Overrides of InitPanel must therefore call the base.
 */
using UnityEngine;

public class ViewPresenterMono<T, T2> : MonoBehaviour where T2 : ViewMono
{
    public static T Instance;

    public T2 ViewComponent;

    protected virtual void Awake()
    {
        ViewComponent = gameObject.GetComponent<T2>();
        Instance = GetComponent<T>();
        InitPanel();
    }

    protected virtual void Execute(ViewEvent ve, object o)
    {
    }

    protected virtual void InitPanel()
    {
        ViewComponent.OnSendMessage += Execute;
    }

    public virtual void ShowPanel()
    {
        ViewComponent.ShowPanel();
    }

    public virtual void HidePanel()
    {
        ViewComponent.HidePanel();
    }
}
