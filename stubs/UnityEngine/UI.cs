// Stand-in for Unity's UI: texts, images, buttons and sliders as state; the host clicks and slides.
namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        event UnityAction calls;

        public void AddListener(UnityAction call) => calls += call;

        public void Invoke() => calls?.Invoke();
    }

    public class UnityEvent<T0>
    {
        event UnityAction<T0> calls;

        public void AddListener(UnityAction<T0> call) => calls += call;

        public void Invoke(T0 arg0) => calls?.Invoke(arg0);
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic { }

    public class Selectable : Behaviour
    {
        public bool interactable = true;

        public Image image => GetComponent<Image>();
    }

    public class Button : Selectable
    {
        public readonly UnityEvent onClick = new UnityEvent();
    }

    /// <summary>
    /// The value is kept within minValue..maxValue, clamped again when a bound changes, and
    /// onValueChanged runs whenever it changes, also when code sets it.
    /// </summary>
    public class Slider : Selectable
    {
        float min, max = 1, current;

        public bool wholeNumbers;
        public readonly UnityEvent<float> onValueChanged = new UnityEvent<float>();

        public float minValue { get => min; set { min = value; this.value = current; } }

        public float maxValue { get => max; set { max = value; this.value = current; } }

        public float value
        {
            get => current;
            set
            {
                float next = wholeNumbers ? (float)System.Math.Round(value) : value;
                next = next < min ? min : next > max ? max : next;
                if (next == current) return;
                current = next;
                onValueChanged.Invoke(next);
            }
        }
    }
}
