// Stand-in for TextMesh Pro's text components: they keep their text, colour and font size.
using UnityEngine;

namespace TMPro
{
    public abstract class TMP_Text : UnityEngine.UI.MaskableGraphic
    {
        [SerializeField] private string m_text = "";
        [SerializeField] private float m_fontSize = 36f;

        public virtual string text
        {
            get => m_text;
            set => m_text = value;
        }

        public float fontSize
        {
            get => m_fontSize;
            set => m_fontSize = value;
        }
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }
}
