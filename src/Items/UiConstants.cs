using Tasks;

namespace Items
{
	/// <summary>
	/// A power-up. An instant one is used the moment it is picked and gets no button. One with a
	/// button is available while the companion has mana, and casting it spends one.
	/// </summary>
	public class UiConstants : Social.BaseEntry
	{
		/// <summary>
		/// Appended to a power-up's name for its button's resource key.
		/// </summary>
		public const string _BUTTON = "_BUTTON";

		public UiConstants(string id, bool instant) : base(id)
		{
			this.instant = instant;
		}

		public bool instant { get; private set; }

		/// <summary>
		/// The cast's strength: 1 a flash, 2 one sky bolt, 3 three bolts and the dark sky.
		/// </summary>
		public int level = 1;

		public bool available
		{
			get { return !instant && VarManager.Instance.GetVar<int>(VariableDefinitions.mana) > 0; }
		}

		public void Execute()
		{
			VarManager.Instance.AddToVar(VariableDefinitions.mana, -1);
			NELogger.Log("Power-up " + id + " used, level " + level);
			EventManager.Instance.DispatchEvent(new GameEvent(GameEvent.POWERUP_USED, id));
		}
	}
}
