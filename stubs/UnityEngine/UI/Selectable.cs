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
        public Toggle[] group; // the toggles of its ToggleGroup (the scene sets it), one of them on

        // a player's tap: in a group it turns on and the others off, alone it flips
        public void OnPointerClick()
        {
            if (group == null) { isOn = !isOn; return; }
            foreach (Toggle t in group) t.isOn = t == this;
        }
    }

    public class Slider : MonoBehaviour
    {
        float v;
        // The default range of a slider: 0..1.
        public float value { get => v; set => v = Mathf.Clamp01(value); }
    }

    public class InputField : MonoBehaviour
    {
        string value = "";
        public Text textComponent;                 // the Text that shows what is typed
        public System.Action<string> onValueChanged; // the scene's On Value Changed entries
        public string text
        {
            get => value;
            set
            {
                if (this.value == (value ?? "")) return;
                this.value = value ?? "";
                if (textComponent != null) textComponent.text = this.value;
                onValueChanged?.Invoke(this.value);
            }
        }
    }

    public class ScrollRect : MonoBehaviour
    {
        public RectTransform content;
        float vpos = 1f;
        public float verticalNormalizedPosition { get => vpos; set => vpos = Mathf.Clamp01(value); }
    }
}
