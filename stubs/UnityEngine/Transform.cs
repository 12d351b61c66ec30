// Stand-in for the Unity engine: a transform keeps its values as they are set; nothing renders them.
namespace UnityEngine
{
    public class Transform
    {
        public Vector3 position { get; set; }
        /// <summary>
        /// Read back as set; Unity wraps angles into 0 to 360.
        /// </summary>
        public Vector3 eulerAngles { get; set; }
        public Vector3 localScale { get; set; }
    }
}
