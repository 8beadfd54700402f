/*
 * Relays this object's trigger and collision callbacks to objCallbackTarget by SendMessage,
 * calling its ProcessTriggerEnter, ProcessTriggerExit, ProcessCollisionEnter or
 * ProcessCollisionExit with the same argument. Each callback does nothing while no target is set,
 * and DontRequireReceiver lets the target lack any of those methods without an error. The methods
 * are virtual so a subclass can change the relay.
 */
using UnityEngine;

// ReSharper disable once CheckNamespace
public class CtrlColliderEventReceiver : MonoBehaviour
{
    public GameObject objCallbackTarget;

    public virtual void OnTriggerEnter(Collider kCollider)
    {
        if ( objCallbackTarget == null )
            return;
        objCallbackTarget.SendMessage("ProcessTriggerEnter", kCollider, SendMessageOptions.DontRequireReceiver );
    }

    public virtual void OnTriggerExit(Collider kCollider)
    {
        if ( objCallbackTarget == null )
            return;
        objCallbackTarget.SendMessage("ProcessTriggerExit", kCollider, SendMessageOptions.DontRequireReceiver );
    }

    public virtual void OnCollisionEnter(Collision kCollision)
    {
        if ( objCallbackTarget == null )
            return;
        objCallbackTarget.SendMessage("ProcessCollisionEnter", kCollision, SendMessageOptions.DontRequireReceiver );
    }
        
    public virtual void OnCollisionExit(Collision kCollision)
    {
        if ( objCallbackTarget == null )
            return;
        objCallbackTarget.SendMessage("ProcessCollisionExit", kCollision, SendMessageOptions.DontRequireReceiver );
    }
}
