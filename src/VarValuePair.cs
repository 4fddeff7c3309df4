/// <summary>
/// Pairs a var name with a boxed value used for var updates.
/// </summary>
public struct VarValuePair {

	public string varName;

	public object varValue;

	public VarValuePair(string varName, object varValue)
	{
		this.varName = varName;
		this.varValue = varValue;
	}
}
