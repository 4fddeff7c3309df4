/*
 * A brick variant with its own collision controller, kinematic rule and coin award that can
 * double.
 */
using UnityEngine;
using Text;

public class Roof : Brick {
    protected override void _CreateCollisionController()
    {
        _collisionController = gameObject.AddComponent<RoofCollisionController>();
        _collisionController.shrink = 0.0f;
    }

    /// <summary>
    /// While under control the body is never kinematic; otherwise it is kinematic when frozen,
    /// settled, or with physics paused.
    /// </summary>
    protected override void _UpdateKinematic()
    {
        if(rigidbody == null)
            return;

        if(underControl)
        {
            rigidbody.isKinematic = false;
        }
        else
        {
            rigidbody.isKinematic = _frozen || state == StringTable.se() || _physicsPaused;
        }
    }

    public override void AddCoins(int extraCoins)
    {
        // When the flag var exists and is true, coins double, so 5 becomes 10, before being stored
        // and added.
        if(Singleton<VarManager>.Instance.HasVar(StringTable.sg()) && Singleton<VarManager>.Instance.GetVar<bool>(StringTable.sg())) {
            extraCoins *= 2;
        }
        Singleton<VarManager>.Instance.SetVar<int>(StringTable.ki(), extraCoins);
        Singleton<VarManager>.Instance.AddToVar<int>(StringTable.dJ(), extraCoins);
    	AddCoinsEffect(extraCoins, transform.position);
    }
}
