/*
 * The empty bet-state enum that seat views take as a parameter.
 */
namespace PointGame
{
	public enum enPlayerBetState
	{
	}
}
