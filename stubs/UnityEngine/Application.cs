// Stand-in for the Unity engine: the player's settings, kept as set.
namespace UnityEngine
{
    public static class Application
    {
        public static bool runInBackground { get; set; }
    }
}
