using Social;

namespace Common
{
	/// <summary>
	/// Met while the named variable is set: true, a number other than 0, or text that isn't empty.
	/// </summary>
	public class NamedVarCondition : Condition
	{
		private string _varName;

		public NamedVarCondition(string varName, string id = null) : base(id)
		{
			_varName = varName;
		}

		public override void Initialize(ProgressItem item)
		{
			base.Initialize(item);
			EventManager.Instance.AddEventListener(_varName, _HandleVarChange);
			_HandleVarChange(null);
		}

		private void _HandleVarChange(EventData e)
		{
			object value = VarManager.Instance.GetVarGeneric(_varName);
			_Report(value is bool ? (bool)value : value is string ? (string)value != string.Empty : value != null && System.Convert.ToDouble(value) != 0);
		}
	}
}
