/*
 * Base for menu item renderers. It runs _Init only after Unity's Start and, unless initNeeded is
 * false, after a call to Init with the entry. Whichever of these comes second triggers _TryInit,
 * which runs _Init, marks the renderer initialized, pushes the entry through SetData and raises
 * OnReady.
 */
using UnityEngine;
using Social;

/**
 * All menu item renderer extend from this.
 */
public class MenuItemRenderer : MonoBehaviour {

    public bool initNeeded = true;

    public delegate void ReadyHandler(MenuItemRenderer itemRenderer);

    public event ReadyHandler OnReady;

	protected bool _rendererReady;
    protected bool _initStarted;
    protected bool _initialized;
    protected BaseEntry _menuItem;

    protected bool _inititialized{
        get{
            return _initialized;
        }
    }

    public virtual void Init (BaseEntry item)
    {
        _menuItem = item;
        _initStarted = true;
        _TryInit();
    }

	void Start(){
		// UIPanel components on this object and its children are destroyed before init, leaving
		// the widgets below to a panel further up the hierarchy.
		_RemoveUIPanels(gameObject);
		_rendererReady = true;
		_TryInit();
	}

    void OnDestroy(){
		_Cleanup();

	}

    protected virtual void _Cleanup(){}

    /**
     * Checks if all the variables are set, and calls _Init.
     */
	private void _TryInit(){

		if (_rendererReady) {
            // With initNeeded false, Start alone is enough. SetData then receives whatever
            // _menuItem holds, which is null if Init was never called.
            if(_initStarted || !initNeeded){
                _Init();

                _initialized = true;

                SetData(_menuItem);

                if(OnReady != null){
                    OnReady(this);
                }
            }
		}
			
	}

    /**
     * Init called after the variables are set.
     */
    protected virtual void _Init(){}

	public virtual void SetData(BaseEntry item){}

    /// <summary>
    /// The default is an empty array; subclasses return the objects that carry colliders.
    /// </summary>
    public virtual GameObject[] GetColliderContainers(){
        return new GameObject[0];
    }

	protected void _RemoveUIPanels(GameObject target){
		UIPanel[] panels = target.GetComponentsInChildren<UIPanel> ();

		foreach (var p in panels) {
			Destroy (p);
		}
	}
}
