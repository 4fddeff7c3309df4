/*
 * Starts an endless linear iTween rotation about z, with a z amount of -1 when rotateClockwise is
 * set and 1 otherwise, ping-ponging back and forth.
 */
using UnityEngine;
using System.Collections;

public class RotationTween : MonoBehaviour
{
    public bool rotateClockwise;
    float _rotationTime = 4.0f;

    /// <summary>
    /// Read only in Start, so it must be set before Start runs; the default is 4 seconds per swing.
    /// </summary>
    public float rotationTime
    {
        set { this._rotationTime = value; }
    }

    void Start()
    {
        Vector3 rotationDir;
        if (rotateClockwise)
        {
            rotationDir = new Vector3(0, 0, -1);
        }
        else
        {
            rotationDir = new Vector3(0, 0, 1);
        }

        Hashtable opts = new Hashtable();
        opts.Add(Constants.AMOUNT, rotationDir);
        opts.Add(Constants.TIME, this._rotationTime);
        opts.Add(Constants.EASETYPE, iTween.EaseType.linear);
        opts.Add(Constants.LOOPTYPE, iTween.LoopType.pingPong);

        iTween.RotateBy(gameObject, opts);
    }
}
