/// <summary>
/// Fixed UI form names for the two lottery number pages.
/// </summary>
public static class LotteryFormNames
{
    public static string LotteryNumberFormName { get { return "UIGame40LotteryNumber"; } }
    public static string LotteryNumberDataFormName { get { return "UIGame40LotteryNumberData"; } }
}
