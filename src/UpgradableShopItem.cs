/*
 * A shop item bought in levels. The int variable named varName holds the number of levels bought,
 * and a negative value marks the item as locked. costs holds one price per level. _PreBuy raises
 * the level, and the price, lock, maxed and description properties all read that variable.
 */
using System.Collections.Generic;
using Social;
using Tasks;

[System.Serializable]
public class UpgradableShopItem : BuyableShopItem
{
	public int[] costs;
	
	private ProgressItem questLockable;
	
	/// <summary>
	/// When quest targets are given, the item also stays locked until the ProgressItem built from
	/// them reports completion.
	/// </summary>
	public UpgradableShopItem(string varName, int[] costs, List<Condition> questTargets = null, string id = "UpgradableShopItem") : base(varName, id)
	{
		this.costs = costs;
		if(questTargets != null)
		{
			this.questLockable = new ProgressItem(varName, true);
			foreach(Condition questTarget in questTargets)
			{
				this.questLockable.AddTarget(questTarget);
			}
		}
	}
	
	public override int GetPrice()
	{
		int itemLevel = VarManager.Instance.GetVar<int>(varName);
		if (itemLevel < 0)  itemLevel = 0; // negative while the quest is not done - show the first level's price
		// Example with costs {100, 200, 300}: level 0 costs 100, level 2 costs 300, and level 3
		// returns -1 because every level is bought.
		if(itemLevel >= 0 && itemLevel < costs.Length) {
			return costs[itemLevel];
		}
		return -1;
	}
	
	protected override void _PreBuy()
	{
		base._PreBuy();
		
		VarManager.Instance.AddToVar<int>(varName, 1);
		
		EventManager.Instance.DispatchEvent(new GameEvent(GameEvent.POWERUP_UPGRADED, varName));
		
		// A level equal to costs.Length after the increment means the last level was just bought.
		if(VarManager.Instance.GetVar<int>(varName) >= costs.Length)
		{
			EventManager.Instance.DispatchEvent(new GameEvent(GameEvent.POWERUP_UPGRADED_TO_MAX, varName));
		}
		
		VarManager.Instance.SetVar<string>(VarConsts.VAR_NAME_LAST_BOUGHT_POWERUP, varName);
	}
	
	// The level bought is added by _PreBuy.
	protected override void _Buy()
	{
	}
	
	public bool maxedOut {
		get {
			return VarManager.Instance.GetVar<int>(varName) == costs.Length;
		}
	}
	
	public override bool locked {
		get {
			return VarManager.Instance.GetVar<int>(varName) < 0 || (questLockable != null && !questLockable.isCompleted);
		}
	}
	
	public override bool bought {
		get {
			return this.maxedOut;
		}
	}
	
	
	public override string itemDescription {
		get {
			if(locked) {
				return LanguageManager.Instance.GetById(varName + VarConsts.QUEST_TARGET_SUFFIX);
			} else {
				return LanguageManager.Instance.GetById(varName + VarConsts.DOT_CHAR + VarManager.Instance.GetVarString(varName));
			}
		}
	}
}
