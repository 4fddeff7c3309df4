/*
 * Registers six worlds with WorldManager, then a menu group for the hardcore world. Each of the
 * five kingdoms carries two levels. Every world after the first is gated by a ProgressCondition
 * requiring the previous kingdom's progress to be 1 or more, which forms the chain
 * 1→2→3→4→5→hardcore. The hardcore world has no levels. Conditions refer to worlds through the
 * same StringTable name calls used to register them, so renaming a world changes the next world's
 * gate as well.
 */
using UnityEngine;
using Common;
using Items;
using Social;
using Text;
using Tooling;

namespace App.Menus
{
	/*
	 * Registers the worlds and the world menu group.
	 */
	public class RegisterWorldsCommand : ActionBase
	{
		public RegisterWorldsCommand() : base(null, null)
		{
		}

		public override void Execute()
		{
			// Cached for the registrations; the menu group registration at the end reads
			// WorldManager.Instance again.
			var worldManager = WorldManager.Instance;

			//Register data for top level worlds
			string worldId =  StringTable.Kingdom1Name();
			string worldContentFile = StringTable.WorldMountainsContentFile();
			// Only this first world builds its level list in named locals; the others pass inline
			// lists.
			var tasks = new System.Collections.Generic.List<Level>();
			tasks.Add(new Level(StringTable.BarrelRollTaskId(), 5, 2500, null));
			tasks.Add(new Level(StringTable.GoldHunterTaskId(), 5, 5000, null));
			
			// The first kingdom passes null conditions, so no progress requirement is attached to
			// it.
			worldManager.RegisterWorld(new World(worldId, 
				worldContentFile, 
				tasks, 
				null, 
				1.5f,
				1.5f,
				26,
				6, 
				9,
				0));
			
			// For example, this world's condition reads Kingdom1's progress and compares it with
			// 1f using GREATER_THAN_OR_EQUAL.
			worldManager.RegisterWorld(new World(StringTable.Kingdom2Name(), 
				StringTable.WorldCloudsContentFile(), 
				new System.Collections.Generic.List<Level>()
					{
					new Level(StringTable.GoldieTaskId(), 7, 4000, null), 
					new Level(StringTable.KingRichyTaskId(), 5, 7500, null), 
				}, 
				new Condition[] 
				{ 
					new ProgressCondition(StringTable.Kingdom1Name(), 1f, CompareOperator.GREATER_THAN_OR_EQUAL, false, null, SortOrder.FREE)
				}, 
				2f,
				1.5f,
				19,
				12, 
				15,
				0));
			
			worldManager.RegisterWorld(new World(StringTable.Kingdom3Name(), 
				StringTable.WorldLavaContentFile(), 
				new System.Collections.Generic.List<Level>()
					{
					new Level(StringTable.LookDown100TaskId(), 9, 6000, null), 
					new Level(StringTable.AddictedTaskId(), 5, 10000, null), 
				}, 
				new Condition[] 
				{ 
					new ProgressCondition(StringTable.Kingdom2Name(), 1f, CompareOperator.GREATER_THAN_OR_EQUAL, false, null, SortOrder.FREE)
				}, 
			    2f, 
				1.5f, 
				19, 
				10, 
				12,
				0));
			
			worldManager.RegisterWorld(new World(StringTable.Kingdom4Name(), 
				StringTable.WorldSpaceContentFile(), 
				new System.Collections.Generic.List<Level>()
					{
					new Level(StringTable.BaseJumperTaskId(), 9, 8500, null), 
					new Level(StringTable.BaseShopperTaskId(), 5, 12500, null), 
				}, 
				new Condition[] 
				{ 
					new ProgressCondition(StringTable.Kingdom3Name(), 1f, CompareOperator.GREATER_THAN_OR_EQUAL, false, null, SortOrder.FREE)
				}, 
				2.5f,
				1.5f,
				19,
				8, 
				10,
				0));
			
			worldManager.RegisterWorld(new World(StringTable.Kingdom5Name(), 
				StringTable.WorldHeavenlyContentFile(), 
				new System.Collections.Generic.List<Level>()
					{
					new Level(StringTable.PowerupMasterTaskId(), 10, 15000, null), 
					new Level(StringTable.KingKrusevelTaskId(), 5, 25000, null), 
				}, 
				new Condition[] 
				{ 
					new ProgressCondition(StringTable.Kingdom4Name(), 1f, CompareOperator.GREATER_THAN_OR_EQUAL, false, null, SortOrder.FREE)
				}, 
				2.5f,
				1.5f,
				16,
				6, 
				9,
				2));

			//HARDCORE MODE
			worldManager.RegisterWorld(new World(StringTable.HardcoreWorldName(), 
				StringTable.WorldHardcoreContentFile(),
				null,
				new Condition[]
				{
					new ProgressCondition(StringTable.Kingdom5Name(), 1f, CompareOperator.GREATER_THAN_OR_EQUAL, false, null, SortOrder.FREE)
				},
				2.5f,
				1.5f,
				19,
				6, 
				9,
				0)
			);
			
			//Register world menu groups 
			var worldMenuGroup = new MenuGroup(StringTable.WorldsMenuName(), -1);
			// The group is named with WorldsMenuName but registered under the hardcore world's
			// name further down.
			worldMenuGroup.AddMenuItem(new MenuSpacer(StringTable.HardcoreWorldName(), StringTable.TasksText()));
			worldMenuGroup.AddMenuItem(new BaseEntry(StringTable.HeightSectionText()));
			// The entry pairs the hardcore world with the leaderboard base id from settings.
			worldMenuGroup.AddMenuItem(new WorldEntry(StringTable.HardcoreWorldName(), SettingsManager.Instance.worldHeightLeaderboardBaseId, StringTable.WorldHeightHighscoreText()));
			worldMenuGroup.AddMenuItem(new BaseEntry(StringTable.OtherText()));

			// Registered by world name rather than through MenuManager.AddMenuGroup, which the
			// shop commands use.
			WorldManager.Instance.RegisterMenuGroup(StringTable.HardcoreWorldName(), worldMenuGroup);
		}
	}
}
