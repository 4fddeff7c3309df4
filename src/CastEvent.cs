using Tasks;

/// <summary>
/// The start and the end of a cast, as the perk buttons name them: the companion's cast effect
/// starting and completing.
/// </summary>
public class CastEvent
{
	public const string CAST_START = CastEffectEvent.CAST_EFFECT_STARTED;
	public const string CAST_STOP = CastEffectEvent.CAST_EFFECT_COMPLETE;
}
