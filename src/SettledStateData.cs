/// <summary>
/// Data of a brick's settled state: the settle animation's frame, its delay and whether it plays.
/// </summary>
public class SettledStateData
{
	public int frame;

	public float delay;

	public bool animate;

	public SettledStateData(int frame, float delay, bool animate)
	{
		this.frame = frame;
		this.delay = delay;
		this.animate = animate;
	}
}
