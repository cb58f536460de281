// Stand-in for Unity's UI components (Canvas, Image, RawImage, Text, Button, Slider,
// AspectRatioFitter): they hold their values; a button's and a slider's events are real UnityEvents.
namespace UnityEngine
{
    public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }

        public Sprite sprite;
        public Type type;
        public FillMethod fillMethod;
        public float fillAmount = 1f;
        public bool preserveAspect;
    }

    public class RawImage : Graphic
    {
        public Texture2D texture;

        public void SetNativeSize()
        {
            ((RectTransform)transform).sizeDelta = new Vector2(texture.width, texture.height);
        }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Slider : Behaviour
    {
        public class SliderEvent : UnityEvent<float> { }

        private float current;
        public SliderEvent onValueChanged = new SliderEvent();

        /// <summary>Clamped to 0..1; a change raises onValueChanged.</summary>
        public float value
        {
            get { return current; }
            set
            {
                // Always clamps to 0..1 and never rounds, unlike Unity's Slider, which clamps to
                // its minValue and maxValue (0 and 1 by default) and rounds when wholeNumbers is
                // set.
                float clamped = Mathf.Lerp(0f, 1f, value);
                if (clamped == current) return;
                current = clamped;
                onValueChanged.Invoke(current);
            }
        }
    }

    public class AspectRatioFitter : Behaviour
    {
        public enum AspectMode { None, WidthControlsHeight, HeightControlsWidth, FitInParent, EnvelopeParent }

        public AspectMode aspectMode;
    }
}

namespace UnityEngine.Events
{
    using System.Collections.Generic;

    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
    }

    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in listeners.ToArray()) call(arg0); }
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>The scene's event system: the last one enabled is current, and it remembers the
    /// selected object.</summary>
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; private set; }

        public GameObject currentSelectedGameObject { get; private set; }

        public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }

        void OnEnable() { current = this; }
    }
}
