/*
 * Builds one appearance menu group and registers it with MenuManager. The group holds, in order, a
 * header spacer, three options that share the same option text, and a footer entry. Unlike most
 * other menu commands here, it passes 770 rather than -1 as the group's second argument.
 */
using Common;
using Social;
using Text;
using Tooling;

namespace App.Menus
{
	/*
	 * Builds the appearance menu
	 */
	public class AppearanceMenuCommand : ActionBase
	{
		/// <summary>
		/// Both base callbacks are null, so the command carries no resolve or reject handlers of
		/// its own.
		/// </summary>
		public AppearanceMenuCommand() : base(null, null)
		{
		}

		public override void Execute()
		{
			MenuGroup appearanceMenuGroup = new MenuGroup(StringTable.WorldsMenuName(), 770);
			appearanceMenuGroup.AddMenuItem(new MenuSpacer(StringTable.AppearanceHeaderText(), StringTable.AppearanceText()));
			appearanceMenuGroup.AddMenuItem(new MenuOption(StringTable.AppearanceOption1(), StringTable.OptionText()));
			appearanceMenuGroup.AddMenuItem(new MenuOption(StringTable.AppearanceOption2(), StringTable.OptionText()));
			appearanceMenuGroup.AddMenuItem(new MenuOption(StringTable.AppearanceOption3(), StringTable.OptionText()));
			appearanceMenuGroup.AddMenuItem(new BaseEntry(StringTable.AppearanceFooterText()));
			// The group is handed over only after all five items have been added.
			MenuManager.Instance.AddMenuGroup(appearanceMenuGroup);
		}
	}
}
