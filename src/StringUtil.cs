/// <summary>
/// Formats with invariant commas every three digits, e.g. 1234567 gives 1,234,567.
/// </summary>
public static class StringUtil
{
	public static string GetThousandSeperatorString(long value)
	{
		return value.ToString("#,0", System.Globalization.CultureInfo.InvariantCulture);
	}
}
