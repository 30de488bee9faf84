/*
 * Declares empty classes, enums and an interface with no members.
 */
namespace AduQProto
{
	[System.Serializable]
	public class ChairStatus
	{
	}

	public enum eSubsGameStatus
	{
	}
}

public class Packet
{
	public interface IHandler
	{
	}

	public enum Kind
	{
	}
}

public class TextParams
{
}

public enum GameType
{
}
