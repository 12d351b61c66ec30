// Stand-in for the Unity engine: a UI text keeps what it is given; nothing draws it.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; }
    }
}
