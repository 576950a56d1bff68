// Stand-in for Unity UI (UnityEngine.UI) controls: Button, Toggle, Slider, InputField, ScrollRect as plain state.
namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        // The button's picture: the Image on the same object (a button in the scene always has one).
        public Image image => GetComponent<Image>() ?? gameObject.AddComponent<Image>();
    }

    public class Toggle : MonoBehaviour
    {
        public bool isOn;
    }

    public class Slider : MonoBehaviour
    {
        float v;
        // The default range of a slider: 0..1.
        public float value { get => v; set => v = Mathf.Clamp01(value); }
    }

    public class InputField : MonoBehaviour
    {
        public string text = "";
    }

    public class ScrollRect : MonoBehaviour
    {
        public RectTransform content;
        float vpos = 1f;
        public float verticalNormalizedPosition { get => vpos; set => vpos = Mathf.Clamp01(value); }
    }
}
