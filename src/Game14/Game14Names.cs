/*
 * Fixed names for the Game14 panel prefabs and its click sound, each exposed as a read-only
 * property.
 */
namespace Game14
{
    public static class PrefabPath
    {
        public static string Game14Panel { get { return "Game14Panel"; } }
        public static string Game14ProfilePanel { get { return "Game14ProfilePanel"; } }
    }

    public static class SoundName
    {
        public static string Click { get { return "click"; } }
    }
}
