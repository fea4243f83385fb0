// Stand-in for Unity's UI components (UnityEngine.UI): they hold the values the scripts set and
// the host shows; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        [SerializeField] string _text = "";
        [SerializeField] Color _color = Color.black;

        public string text { get => _text; set => _text = value; }
        public Color color { get => _color; set => _color = value; }
    }

    public class Image : MonoBehaviour
    {
        [SerializeField] Sprite _sprite;
        [SerializeField] Color _color = Color.white;

        public Sprite sprite { get => _sprite; set => _sprite = value; }
        public Color color { get => _color; set => _color = value; }
    }

    public class Button : MonoBehaviour
    {
        [SerializeField] bool _interactable = true;

        public bool interactable { get => _interactable; set => _interactable = value; }
    }

    public class Toggle : MonoBehaviour
    {
        [SerializeField] bool _isOn;
        [SerializeField] bool _interactable = true;

        /// <summary>
        /// Setting isOn here only stores the value; Unity's Toggle also raises onValueChanged when
        /// the value changes.
        /// </summary>
        public bool isOn { get => _isOn; set => _isOn = value; }
        public bool interactable { get => _interactable; set => _interactable = value; }
    }
}
