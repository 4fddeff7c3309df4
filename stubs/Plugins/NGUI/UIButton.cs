// Stand-in for NGUI's buttons: they hold whether they are enabled and their sprites' names.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public bool isEnabled { get; set; } = true;

	public string normalSprite { get; set; }
}

public class UIImageButton : MonoBehaviour
{
	public bool isEnabled { get; set; } = true;
}
