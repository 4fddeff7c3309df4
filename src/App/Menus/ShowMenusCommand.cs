/*
 * Builds six shop and item menus by running their commands directly, in this order. Each command
 * adds its own group to MenuManager, so the call order decides the order the groups are added.
 */
using Tooling;

namespace App.Menus
{
	/*
	 * Builds all the shop and item menus
	 */
	public class ShowMenusCommand : ActionBase
	{
		public ShowMenusCommand() : base(null, null)
		{
		}

		public override void Execute()
		{
			new UpgradableShopMenuCommand().Execute();
			new AppearanceMenuCommand().Execute();
			new PowerUpShopMenuCommand().Execute();
			new StaffMenuCommand().Execute();
			new WardrobeMenuCommand().Execute();
			new SimpleShopMenuCommand().Execute();
		}
	}
}
