/// <summary>
/// Divides by 100 with integer truncation (12,345 → 123), then adds thousand separators.
/// </summary>
public static class MoneyUtil
{
    public static string MoneyDivide100(int value)
    {
        return StringUtil.GetThousandSeperatorString(value / 100);
    }
}
