namespace Game14
{
    public static class PrefabPath
    {
        public static string Game14Panel { get { return "UIGame14BuyIn"; } }
        public static string Game14ProfilePage { get { return "Game14ProfilePage"; } }
    }

    public static class SoundName
    {
        public static string Click { get { return "click"; } }
    }
}
