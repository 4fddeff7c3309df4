/*
 * Init sets up the sign-in slots: slots before signRewardLevel show as active, and coin texts come
 * from signCoinReward[index + 1]. Slot signRewardLevel - 1 becomes today and is active only if
 * SIGN_IN_TODAY is set. For example, level 3 activates slots 0–1 and makes slot 2 today.
 */
using UnityEngine;
using Utility;
using Items;

public class SignRewardController : MonoBehaviour {
    
    private SignReward[] rewards;

	public void Init (TaskRewardData info) {
        rewards =
            this.gameObject.GetComponentsInChildren<SignReward>();

        for (int index = 0; index < rewards.Length; index++) {
            rewards [index].Init();
            rewards[index].SetActive ((index + 1) < info.signRewardLevel);
            rewards[index].coinLabel.text = info.signCoinReward[(index+1)].ToString();
        }
        rewards [info.signRewardLevel - 1].SetToday ();
        rewards [info.signRewardLevel - 1].SetActive(
            Singleton<VarManager>.Instance.GetVar<bool>(VarConstants.SIGN_IN_TODAY));
    }

}
