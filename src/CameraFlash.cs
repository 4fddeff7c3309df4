/*
 * Plays a white flash that fades out and then removes itself. Start places the object at local z
 * -6, scales it to 900 by 1200 and starts an iTween value tween from 1 to 0 over 0.7 seconds,
 * sending its update and complete messages to this GameObject. _CameraFlashUpdateCallBack writes
 * the value into every vertex colour's alpha, and _CameraFlashCompleteCallBack destroys the
 * object.
 */
using UnityEngine;
using System.Collections;

public class CameraFlash : MonoBehaviour
{
    #region "member variables"
    private Material m_Material;
    #endregion
    
    void Start()
    {
        // set sprite position
        Vector3 pos = transform.localPosition;
        pos.z = -6;
        transform.localPosition = pos;
        transform.localScale = new Vector3(900, 1200, 0);
        
        // set sprite color
        m_Material = gameObject.renderer.material;
        m_Material.color = Color.white;
        
        Hashtable args = new Hashtable();
        args.Add(ConstData.c_From, 1);
        args.Add(ConstData.c_To, 0);
        args.Add(ConstData.c_Time, 0.7f);
        args.Add(ConstData.c_OnUpdateTarget, gameObject);
        args.Add(ConstData.c_OnUpdate, ConstData.c_OpeningAdUpdate);
        args.Add(ConstData.c_OnCompleteTarget, gameObject);
        args.Add(ConstData.c_OnComplete, ConstData.c_OpeningAdComplete);
        
        // for some unknown reason, the tween need to be GameObject.ValueTo to work, otherwise OnComplete is not called
        iTween.ValueTo(gameObject, args);
     
    }
    
    /// <summary>
    /// Stops any tween still running on this object so that no update or complete message arrives
    /// after an early destroy.
    /// </summary>
    public void OnDestroy ()
    {
        iTween.Stop(gameObject);
    }
    
    private void _CameraFlashUpdateCallBack(float val)
    {
        Mesh mesh = GetComponent<MeshFilter>().mesh;

        Vector2[] uv = mesh.uv;
        // One colour per uv entry, matching the per-vertex length mesh.colors needs; val 1 gives
        // opaque white and 0 fully transparent.
        Color[] colors = new Color[uv.Length];
        Color defaultColor = Color.white;
        defaultColor.a = val;
        for (int i = 0; i < uv.Length; i++)
        {
            colors[i] = defaultColor;
        }

        mesh.colors = colors;
        
    }
    
    private void _CameraFlashCompleteCallBack()
    {
        // Destroy self object
        Destroy(this.gameObject);
    }
}
