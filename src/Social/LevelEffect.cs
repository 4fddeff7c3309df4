namespace Social {
	/// <summary>
	/// Something a level or a tutorial does to the game's variables when it takes effect.
	/// </summary>
	public abstract class LevelEffect {
		public string varName;

		public abstract void SetToTarget();
	}

	/// <summary>
	/// Sets a variable to a starting value.
	/// </summary>
	public class InitialVarValue<T> : LevelEffect {
		public T value;

		public InitialVarValue(string varName, T value) {
			this.varName = varName;
			this.value = value;
		}

		public override void SetToTarget() {
			VarManager.Instance.SetVar(varName, value);
		}
	}
}
