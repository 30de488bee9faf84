/// <summary>
/// One const sound name; const values are baked into callers when compiled.
/// </summary>
public static class SoundEffect
{
	public const string sound_personination_info = "click";
}
