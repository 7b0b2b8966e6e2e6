// Stand-in for TextMeshPro (TMPro): only the text component the game's scripts set. Nothing is drawn.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text;
    }
}
