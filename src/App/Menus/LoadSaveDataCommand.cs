/*
 * Prepares the game's data at startup. It first loads task data, then loads the save, logging only
 * when the save manager reports a save was found. After that it registers the event names that
 * trigger saving: GameEvent.END_GAME, the numbered keys 1 to 70, and the appearance footer text
 * placed between keys 7 and 8. That makes 72 registrations in all. Registration runs whether or
 * not a save was found, so a fresh install gets the same save events as a returning player.
 */
using UnityEngine;
using Tasks;
using Text;
using Tooling;

namespace App.Menus
{
	/*
	 * Critical data structure instantiation
	 */
	public class LoadSaveDataCommand : ActionBase {

		/// <summary>
		/// Both base callbacks are null; no caller-supplied handlers run on completion.
		/// </summary>
		public LoadSaveDataCommand() : base(null, null)
		{
		}

		/// <summary>
		/// All steps run in one call, in a fixed order: task data first, then the save, then the
		/// event registrations.
		/// </summary>
		public override void Execute()
		{
			// Logged before any loading, so the log marks the start of the step even if a later
			// load throws.
			NELogger.Log(StringTable.CreateGameDataStructuresLog());
			
			//Start Tasks
			TaskManager.Instance.LoadTaskData();
			
			//Save manager
			if (SaveDataManager.Instance.Load())
			{
				// When Load returns false, nothing is logged and execution continues unchanged.
				NELogger.Log(StringTable.FoundGameSave());
			}
			
			//Register core save events
			SaveDataManager.Instance.RegisterSaveEvent(GameEvent.END_GAME);
			
			// Each call registers one event name; keys 1 to 7 follow the END_GAME event.
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey1());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey2());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey3());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey4());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey5());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey6());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey7());
			// The appearance footer text string is registered as a save event here, between keys 7
			// and 8.
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.AppearanceFooterText());
			// Keys 8 to 70 follow in numeric order, 63 calls in this run.
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey8());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey9());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey10());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey11());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey12());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey13());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey14());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey15());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey16());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey17());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey18());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey19());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey20());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey21());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey22());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey23());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey24());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey25());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey26());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey27());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey28());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey29());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey30());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey31());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey32());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey33());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey34());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey35());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey36());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey37());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey38());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey39());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey40());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey41());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey42());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey43());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey44());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey45());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey46());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey47());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey48());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey49());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey50());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey51());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey52());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey53());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey54());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey55());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey56());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey57());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey58());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey59());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey60());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey61());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey62());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey63());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey64());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey65());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey66());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey67());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey68());
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey69());
			// The last registration; a new save key has to be added to this list to be registered.
			SaveDataManager.Instance.RegisterSaveEvent(StringTable.SaveKey70());
		}
	}
}
