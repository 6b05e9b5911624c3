// Stands in for the engine's text component (TextMesh Pro; the engine is not rebuilt): it draws
// nothing, but keeps its text and tells the host's listener when it is set.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Component
    {
        public string text;

        public void SetText(string text)
        {
            this.text = text;
            Host.Tell(gameObject.name + ": text \"" + text + "\"");
        }
    }
}
