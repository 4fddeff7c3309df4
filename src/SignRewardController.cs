using UnityEngine;
using Utility;
using Items;

public class SignRewardController : MonoBehaviour {
    
    private SignReward[] childs;

	public void Init (TaskRewardData info) {
        childs =
            this.gameObject.GetComponentsInChildren<SignReward>();

        for (int index = 0; index < childs.Length; index++) {
            childs [index].Init();
            childs[index].SetActive (((index + 1) < info.signRewardLevel) ? true : false);
            childs[index].coinLabel.text = info.signCoinReward[(index+1)].ToString();
        }
        childs [info.signRewardLevel - 1].SetToday ();
        childs [info.signRewardLevel - 1].SetActive(
            Singleton<VarManager>.Instance.GetVar<bool>(VarConstants.SIGN_IN_TODAY));
    }

}
