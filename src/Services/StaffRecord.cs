namespace Services {
	/// <summary>
	/// Event staff: chosen, it puts its in-game event key into the selection variable.
	/// </summary>
	public class StaffRecord : StaffItem {
		public StaffRecord(string varName, int price, string selectionVarName, string eventKey, string unselectedValue) : base(varName, price, selectionVarName, eventKey, unselectedValue, null, false) {
		}
	}
}
