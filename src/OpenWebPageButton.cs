/*
 * Opens a web page whose URL is read once at Start, from the var named by the picked var plus
 * ".url". On click it also dispatches a WEBPAGE_OPENED event carrying that picked var.
 */
using UnityEngine;
using Tasks;

public class OpenWebPageButton : MonoBehaviour {

	protected string _url;

	public VarPicker varPicker = new VarPicker();

	protected void Start () {
	    
		_GenerateUrl();
		
	}

	protected virtual void _GenerateUrl()
	{
		// For example, a selection "help" reads the var "help.url".
		_url = Singleton<VarManager>.Instance.GetVarString(varPicker.selected + ".url");
	}

	protected virtual void OnClick()
	{
		EtceteraAndroid.showWebView(_url);
		Singleton<EventManager>.Instance.DispatchEvent(new InteractionEvent(InteractionEvent.WEBPAGE_OPENED, varPicker.selected));
	}
}
