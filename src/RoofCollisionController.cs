/// <summary>
/// The roof's collision: the roof is set with no shrink, so any overlap holds it.
/// </summary>
public class RoofCollisionController : BrickCollisionController
{
}
