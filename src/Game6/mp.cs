public static class mp
{
    public static string MoneyDivide100(int v)
    {
        return StringUtil.GetThousandSeperatorString(v / 100);
    }
}
