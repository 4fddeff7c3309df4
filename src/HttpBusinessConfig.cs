/// <summary>
/// Names the log records use; each value is its own name.
/// </summary>
public class HttpBusinessConfig
{
	public const string MTXY_NUMBER = "MTXY_NUMBER";
}
