using UnityEngine;

/// <summary>
/// The undo perk: while the companion has mana and the tower a brick, using it spends one mana and
/// takes the top brick back.
/// </summary>
public class Perk : MonoBehaviour
{
	public bool available
	{
		get { return Singleton<VarManager>.Instance.GetVar<int>(VariableDefinitions.mana) > 0 && Singleton<BrickManager>.Instance.canUndo; }
	}

	public void UsePerk()
	{
		Singleton<VarManager>.Instance.AddToVar(VariableDefinitions.mana, -1);
		Singleton<BrickManager>.Instance.Undo();
	}
}
