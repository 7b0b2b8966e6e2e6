// Stand-in for Unity's UI components (UnityEngine.UI): only the members the game's scripts call.
// Nothing is drawn here: each component keeps what it was given.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
        public Color color = Color.white;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Toggle : Selectable
    {
        public bool isOn;
    }

    public abstract class BaseMeshEffect : MonoBehaviour
    {
        public abstract void ModifyMesh(VertexHelper vh);
        public bool IsActive() => enabled && gameObject.activeInHierarchy;
    }

    // The triangle stream of a UI mesh.
    public class VertexHelper
    {
        readonly List<UIVertex> stream = new List<UIVertex>();

        public void GetUIVertexStream(List<UIVertex> output)
        {
            output.Clear();
            output.AddRange(stream);
        }

        public void Clear() => stream.Clear();
        public void AddUIVertexTriangleStream(List<UIVertex> verts) => stream.AddRange(verts);
    }
}
