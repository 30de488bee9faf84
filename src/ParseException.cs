using System;

/// <summary>Custom exception class for throwing application specific exceptions (e.g. for failed parsing)</summary>
internal class ParseException : SystemException
{
	private int line;

	private int column;

	/// <summary>
	/// The position is appended to the message: "Bad token", 3, 7 gives "Bad token. At (3,7)".
	/// </summary>
	public ParseException(string message, int line, int column) : base(string.Format("{0}. At ({1},{2})", new object[]
	{
		message,
		line,
		column
	}))
	{
		this.line = line;
		this.column = column;
	}

	public int Line() { return this.line; }

	public int Column() { return this.column; }

	/// <summary>
	/// Returns the same value as Line.
	/// </summary>
	public int LineNumber() { return this.line; }

	public int ColumnNumber() { return this.column; }
}
