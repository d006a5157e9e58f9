// Stand-in for Unity's UI (UnityEngine.UI): not Unity's code; only the members this game calls. No drawing: state only.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
        public RectTransform rectTransform => transform as RectTransform;
        internal override void CopyFrom(Component src, Func<Object, Object> map) { base.CopyFrom(src, map); color = ((Graphic)src).color; }
    }

    public class Text : Graphic
    {
        string t = "";
        public virtual string text { get => t; set => t = value ?? ""; }
        public int fontSize { get; set; } = 14;
        internal override void CopyFrom(Component src, Func<Object, Object> map)
        {
            base.CopyFrom(src, map);
            var s = (Text)src; t = s.t; fontSize = s.fontSize;
        }
    }

    public class Image : Graphic
    {
        float fill = 1f;
        public Sprite sprite { get; set; }
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
        internal override void CopyFrom(Component src, Func<Object, Object> map)
        {
            base.CopyFrom(src, map);
            var s = (Image)src; sprite = s.sprite; fill = s.fill;
        }
    }

    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        Graphic target;
        public bool interactable { get; set; } = true;
        /// <summary>The graphic set, else the one on this GameObject.</summary>
        public Graphic targetGraphic { get => target != null ? target : GetComponent<Graphic>(); set => target = value; }
        public Image image { get => targetGraphic as Image; set => target = value; }
        public virtual bool IsInteractable() => interactable;
        public virtual void OnPointerDown(PointerEventData eventData) { }
        public virtual void OnPointerUp(PointerEventData eventData) { }
        internal override void CopyFrom(Component src, Func<Object, Object> map)
        {
            base.CopyFrom(src, map);
            var s = (Selectable)src; interactable = s.interactable; target = (Graphic)map(s.target);
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
        /// <summary>Invokes onClick when the button is active, enabled and interactable.</summary>
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (!IsActive() || !IsInteractable()) return;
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
        public int value { get => v; set => Set(value, true); }
        void Set(int input, bool notify)
        {
            if (input == v || options.Count == 0) return;
            v = Mathf.Clamp(input, 0, options.Count - 1);
            if (notify) onValueChanged.Invoke(v);
        }
        internal override void CopyFrom(Component src, Func<Object, Object> map)
        {
            base.CopyFrom(src, map);
            var s = (Dropdown)src; v = s.v;
            options = new List<OptionData>();
            foreach (var o in s.options) options.Add(new OptionData(o.text));
        }
    }
}
