using UnityEngine;

public class CharacterCloudScaler : MonoBehaviour {

    private const float SCALE_AMP = 0.1f;

    private float randomOffset;

    private Vector3 scale;

	// Use this for initialization
	private void Start () {
        randomOffset = Random.Range(0f, 2f);
        scale = transform.localScale;
	}

	// Update is called once per frame
	private void Update () {
        // The scale shrinks by between 0 and 10% on a sine wave; the random phase keeps several
        // clouds from pulsing together.
        float redux = 1 - (((Mathf.Sin((Time.time+randomOffset)*2)+1)/2) * SCALE_AMP);
        transform.localScale = new Vector3(scale.x*redux, scale.y*redux, 1);
	}
}
