// Stand-in for TextMesh Pro (TMPro): the UI text that the game's counter writes. Nothing is drawn.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Behaviour
    {
        public string text;
    }
}
