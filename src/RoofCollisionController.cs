/// <summary>
/// The roof's collision; Roof sets its shrink to 0.
/// </summary>
public class RoofCollisionController : BrickCollisionController
{
}
