public static class mn
{
    public static string sm { get { return "UIGame40LotteryNumber"; } }
    public static string wd { get { return sm; } }
    public static string we { get { return "UIGame40LotteryNumberData"; } }
}
