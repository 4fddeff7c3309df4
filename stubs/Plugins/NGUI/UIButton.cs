// Stand-in for NGUI's buttons: they hold whether they are enabled.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public bool isEnabled { get; set; } = true;
}

public class UIImageButton : MonoBehaviour
{
	public bool isEnabled { get; set; } = true;
}
