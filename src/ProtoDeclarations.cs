namespace AduQProto
{
	[System.Serializable]
	public class ChairStatus
	{
	}

	public enum hm
	{
	}
}

public class hi
{
	public interface a
	{
	}

	public enum b
	{
	}
}

public class TextParams
{
}

public enum GameType
{
}
