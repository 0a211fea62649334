// Stand-in for UnityEngine.UI.Text: a text on the screen. The start prints the text of the active
// ones as the "screen".
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        string value = "";
        public string text { get => value; set => this.value = value ?? ""; }
    }
}
