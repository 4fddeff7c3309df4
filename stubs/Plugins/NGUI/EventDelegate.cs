// Stand-in for NGUI's EventDelegate: a callback an NGUI widget calls.
public class EventDelegate
{
	public delegate void Callback();

	private readonly Callback _callback;

	public EventDelegate(Callback callback) { _callback = callback; }

	public void Execute() { _callback(); }
}
