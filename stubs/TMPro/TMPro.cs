// Stand-in for TextMeshPro (namespace TMPro): text components that keep their text and colour
// (the colour is the UI Graphic's). TextMeshPro is the world-space text, TextMeshProUGUI the UI one.
namespace TMPro
{
    public class TMP_Text : UnityEngine.UI.Graphic
    {
        public string text = "";
        public void SetText(string value) { text = value; }
    }

    public class TextMeshPro : TMP_Text { }

    public class TextMeshProUGUI : TMP_Text { }
}
