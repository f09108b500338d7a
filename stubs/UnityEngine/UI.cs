// Stand-in for the Unity engine, written for this project: the UI components the game uses.
// Nothing is drawn; the player prints what they hold.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount = 1f;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Toggle : Selectable
    {
        bool _isOn;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public bool isOn
        {
            get => _isOn;
            set
            {
                if (_isOn == value) return;
                _isOn = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Slider : Selectable
    {
        float _value;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        public float value
        {
            get => _value;
            set
            {
                // Always clamped to 0 to 1 here, as this stub has no minValue or maxValue; Unity
                // clamps to those, which default to 0 and 1.
                value = Mathf.Clamp01(value);
                if (_value == value) return;
                _value = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class ScrollRect : Behaviour
    {
        public float verticalNormalizedPosition = 1f;
    }
}

namespace UnityEngine
{
    public class SpriteRenderer : Behaviour
    {
        public Color color = Color.white;
    }
}
