namespace Services {
	/// <summary>
	/// Event staff, whose in-game event key the setup names.
	/// </summary>
	public class StaffRecord : StaffItem {
		public StaffRecord(string varName, int price, string selectionVarName, string eventKey, string unselectedValue) : base(varName, price, selectionVarName, eventKey, unselectedValue, null, false) {
		}
	}
}
