/*
 * Hides the new-highscore label at start, then polls each frame until every ScoreItem has finished
 * counting up; at that point it shows the label if LEVEL_HIGHSCORE_REACHED is nonzero, and it
 * stops checking.
 */
using UnityEngine;

public class NewHighscoreToggler : MonoBehaviour {

	public ScoreItem[] scoreItems;
	public GameObject newHighscoreLabel;
	private bool enabledLabel;

	// Use this for initialization
	void Start () {
		newHighscoreLabel.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if(!enabledLabel) {
			bool allFinished = true;
			foreach (ScoreItem item in scoreItems) {
				if(!item.incrementFinished) {
					allFinished = false;
				}
			}

			if(allFinished) {
				if(Singleton<VarManager>.Instance.GetVar<float>(GameVariable.LEVEL_HIGHSCORE_REACHED) != 0 ) {
					newHighscoreLabel.SetActive(true);
				}

				enabledLabel = true;
			}
		}
	}
}
