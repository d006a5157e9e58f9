// Stand-in for Unity's UI (UnityEngine.UI): not Unity's code; only the members this game calls. No drawing: state only.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
        public RectTransform rectTransform => transform as RectTransform;
    }

    public class Text : Graphic
    {
        string t = "";
        public virtual string text { get => t; set => t = value ?? ""; }
        public int fontSize { get; set; } = 14;
    }

    public class Image : Graphic
    {
        float fill = 1f;
        public Sprite sprite { get; set; }
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
        /// <summary>The Image on this GameObject (the scenes set no other target graphic).</summary>
        public Image image => GetComponent<Image>();
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
        /// <summary>Invokes onClick when the button is active, enabled and interactable.</summary>
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (!IsActive() || !interactable) return;
            onClick.Invoke();
        }
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public OptionData(string text) { this.text = text; }
            public string text { get; set; }
        }
        public class DropdownEvent : UnityEvent<int> { public DropdownEvent() { } }

        int v;
        public List<OptionData> options { get; set; } = new List<OptionData>();
        public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();
        /// <summary>As Unity's: setting it changes nothing when equal or when there are no options; else clamps and fires onValueChanged.</summary>
        public int value
        {
            get => v;
            set
            {
                if (value == v || options.Count == 0) return;
                v = Mathf.Clamp(value, 0, options.Count - 1);
                onValueChanged.Invoke(v);
            }
        }
    }
}
