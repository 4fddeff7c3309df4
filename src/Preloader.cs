using UnityEngine;
using System.Collections;

public class Preloader : MonoBehaviour {
	
	// The GUI controls used in the preloader
	public UILabel 	label;
	public UISprite fill;
	public GameObject nguiRoot;
	public bool enableGameFlash;
    public float flashTime = 1;

	private GameObject flashAnima;
    const string flashAnimaName = "Android/ZenvaLorScreenFlash";

	/// <summary>
	/// With enableGameFlash the splash shows for flashTime seconds before loading starts; otherwise
	/// loading starts at once.
	/// </summary>
	void Start() {
		// Trigger the progress indicator
		if(enableGameFlash)
		{
			startGameFlash();
		}
		else
		{
			StartLoading();
		}
	}
	
	
	private void startGameFlash()
	{
		GameObject prefab = (GameObject)Resources.Load(flashAnimaName, typeof(GameObject));
		this.flashAnima = NGUITools.AddChild(GameObject.Find("NGUI Root (2D)"), prefab);
		this.flashAnima.transform.position = Vector3.zero;
        Invoke("_CloseScreenFlash", flashTime);
	}
	
	void _CloseScreenFlash()
	{
		if(this.flashAnima != null)
		{
			Destroy (this.flashAnima);
			flashAnima = null;
		}
		StartLoading();
	}
	
	private void StartLoading() {
		StartLoading(ScreenNames.SCREEN_MAIN_MENU);
		_progress = 0f;
		Playback.AppBridge.AddCurrentActivity();
	}

	void StartLoading(string sLevel) {
		// Start an asynchronous operation to load the target level
		AsyncOperation async = Application.LoadLevelAsync(sLevel);
		StartCoroutine(_Loading(async));
	}

	// Track the progress of a LoadLevelAsync coroutine, waiting until it is done
	// before hiding the loading root
	IEnumerator _Loading(AsyncOperation async) {
		while(!async.isDone) {
			// AsyncOperation.progress stays below 1 while loading, so the bar fills completely
			// only when loading ends.
			_progress = async.progress;
			yield return null;
		}

        nguiRoot.SetActive(false);
	}

	/// <summary>
	/// Write-only: values above 1 are clamped, and 0.5 gives a bar 250 units wide out of 500.
	/// </summary>
	private float _progress {
		set {
			float clamped = value;
			if(clamped > 1f) {
				clamped = 1f;
			}

			fill.width = Mathf.CeilToInt(500 * clamped);
		}
	}
}
