// Stand-in for Unity's UI module (UnityEngine.UI): the widgets the game's scripts touch, with no drawing.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = string.Empty;
        public Color color = Color.white;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
        public bool IsInteractable() { return interactable; }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }

        private bool on;
        private ToggleGroup toggleGroup;

        public ToggleEvent onValueChanged = new ToggleEvent();

        public ToggleGroup group
        {
            get { return toggleGroup; }
            set
            {
                if (toggleGroup != null) toggleGroup.toggles.Remove(this);
                toggleGroup = value;
                if (value != null) value.toggles.Add(this);
            }
        }

        /// <summary>Turning one on turns the others of its group off.</summary>
        public bool isOn
        {
            get { return on; }
            set
            {
                // Turning off the only toggle that is on always succeeds here, whereas in Unity a
                // group that does not allow switching off keeps it on.
                if (on == value) return;
                on = value;
                if (value && toggleGroup != null)
                    foreach (Toggle other in toggleGroup.toggles.ToArray())
                        if (other != this) other.isOn = false;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class ToggleGroup : MonoBehaviour
    {
        internal readonly List<Toggle> toggles = new List<Toggle>();

        public void SetAllTogglesOff()
        {
            foreach (Toggle toggle in toggles.ToArray()) toggle.isOn = false;
        }
    }

    public class ScrollRect : MonoBehaviour
    {
        public Vector2 normalizedPosition;
    }
}
