/// <summary>
/// Two player modes: game and watch.
/// </summary>
public enum enPlayerMode
{
	enPlayerMode_Game,
	enPlayerMode_Watch,
}
