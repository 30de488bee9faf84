/*
 * Shared Seven Poker animation timings and counts; the fields are static but not readonly, so any
 * code can retune them at run time.
 */
namespace Game6
{
    public static class UIGame6Config
    {
        public delegate void CountJumpDelegate();

        public static float TWEEN_SHOWCARD_TIME = 0.3f;
        public static float TWEEN_BUTTON_FLY_TIME = 0.6f;
        public static float TWEEN_JAPPY_TIME_ALL = 3f;
        public static float TWEEN_JPTEXT_TIME = 0.3f;
        public static float TWEEN_PLAY_TIME = 1f;
        public static float TWEEN_FLASHING_TIME_TEXT = 0.3f;
        public static float TWEEN_FLASHING_TIME_IMG = 0.2f;
        public static int TWEEN_JAPPY_COUNT = 2;
    }
}
