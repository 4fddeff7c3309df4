/*
 * Asks the in-app purchase manager to load its data, but only when it exists and has an
 * implementation. The command then reports done either way.
 */
using Text;
using Tooling;

namespace App.Menus
{
	public class LoadInAppPurchasesCommand : ActionBase {
		public LoadInAppPurchasesCommand() : base(null, null)
		{
		}

		public override void Execute()
		{
			if (InAppPurchaseManager.exists && 
				InAppPurchaseManager.Instance.implementation != null)
			{
				InAppPurchaseManager.Instance.LoadData();
			}
			
			// Runs whether or not loading happened.
			_CommandDone(StringTable.Result(),null);
		}
	}
}
