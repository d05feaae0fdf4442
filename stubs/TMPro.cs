// Stand-in for TextMeshPro (TMPro): a UI text that keeps its text and colour and works out its
// preferred height from its lines. Nothing is drawn.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TextMeshProUGUI : Graphic
    {
        /// <summary>The height each line of text takes.</summary>
        const float LineHeight = 36f;

        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;

        public float alpha
        {
            get => color.a;
            set => color = new Color(color.r, color.g, color.b, value);
        }

        /// <summary>A UI object always has one: added the first time it is asked for.</summary>
        public RectTransform rectTransform => GetComponent<RectTransform>() ?? gameObject.AddComponent<RectTransform>();

        public float preferredHeight => string.IsNullOrEmpty(text) ? 0 : text.Split('\n').Length * LineHeight;

        public void SetText(string text) { this.text = text; }
    }
}
