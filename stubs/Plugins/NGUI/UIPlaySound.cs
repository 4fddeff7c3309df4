// Stand-in for NGUI's UIPlaySound: holds the clip a click would play and its volume; plays nothing.
using UnityEngine;

public class UIPlaySound : MonoBehaviour
{
	public AudioClip audioClip;

	public float volume = 1f;
}
