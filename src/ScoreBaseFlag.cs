/*
 * Swaps the score flag between a normal look and a double-score bonus look in response to game
 * events. ACTIVITY_START sets the bonus sprite at 90x90, shifted by (-8, -10). START_GAME restores
 * the 70x71 normal sprite at the origin.
 */
using UnityEngine;
using Social;
using Tasks;

public class ScoreBaseFlag : MonoBehaviour {

    const string NOR_FLAG = "ditu_qi_2";
    const string NOR_FLAG_BONUS = "doubleScoreFlag";
    public UISprite baseSprite;

	void Start () {
        // change the flag active double-score activity
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.START_GAME,OnStartGame);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.ACTIVITY_START, OnActivityStart);
	}

    void OnActivityStart( EventData e ) {
        baseSprite.spriteName = NOR_FLAG_BONUS;
        baseSprite.width = 90;
        baseSprite.height = 90;
        NETools.SetTranPosX(baseSprite.transform, -8);
        NETools.SetTranPosY(baseSprite.transform, -10);
    }

    void OnStartGame( EventData e ) {
        baseSprite.spriteName = NOR_FLAG;
        baseSprite.width = 70;
        baseSprite.height = 71;
        baseSprite.transform.localPosition = Vector3.zero;
    }

    void OnDestroy() {
        // Listeners are removed only while the EventManager still exists, so teardown skips
        // removal once the manager is gone.
        if( Singleton<EventManager>.exists ) {
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.ACTIVITY_START, OnActivityStart);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.START_GAME, OnStartGame);
        }
    }
}
