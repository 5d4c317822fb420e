/*
 * Lets the player's body pass through other players or mobs after sustained contact.
 * MyPlayerCollider forwards Unity's OnCollisionStay to the manager, which records a contact window
 * in bgnTime and endTime on that component. On each Update the manager disables the capsule while
 * the unscaled time falls inside that window and re-enables it afterwards. Example with a delay of
 * 0.5: first contact at 10 sets both ends to 10.5, continued contact keeps pushing endTime, and
 * after the capsule turns off it stays off until the last endTime passes.
 */
using SolleTo.Infrastructure;
using PlayerModule.MyPlayer;
using System;
using UnityEngine;

/// <summary>
/// My player Collider class.
/// </summary>
public class MyPlayerCollider : MonoBehaviour
{
    /// <summary>
    /// True while a contact window is open; the manager clears it once endTime has passed.
    /// </summary>
    public bool collision = false;
    /// <summary>
    /// Unscaled time when the capsule starts being disabled, set once per contact window.
    /// </summary>
    public float bgnTime = 0f;
    public float endTime = 0f;

    public event Action<Collider> CollisionStay;

    public void OnCollisionStay(Collision collision)
    {
        CollisionStay.SafeInvoke(collision.collider);
    }
}

public class MyPlayerColliderManager : IDisposable
{
    private MyPlayerCollider playerCollider_;
    private CapsuleCollider collider_;
    private UnityEvent unityEvent_;
    /// <summary>
    /// Configured values read when the manager is created: the delay before passing through, and
    /// whether contact with players or with mobs opens a window.
    /// </summary>
    public float timeDelay = PlayerModule.PlayerContentMap.PlayerEntity.stoppingCollisionDelay;
    public bool stopPlayerCollideByTime = PlayerModule.PlayerContentMap.PlayerEntity.enableStoppingPlayerCollision > 0;
    public bool stopMobCollideByTime = PlayerModule.PlayerContentMap.PlayerEntity.enableStoppingMobCollision > 0;
    private MyPlayerModel myPlayerModel_;

    /// <summary>
    /// Lets the manager write collider_.enabled only when the computed state changes, not every
    /// frame.
    /// </summary>
    private bool cachedColliderEnabled = true;

    public MyPlayerColliderManager(CapsuleCollider collider, int layer = 2)
    {
        collider_ = collider;
        cachedColliderEnabled = collider_.enabled;

        Shared.Get(out myPlayerModel_, layer);
        // Tags this body with the local model, so colliders can be identified by their
        // PlayerModelHolder.
        PlayerModelHolder holder = collider_.gameObject.AddComponent<PlayerModelHolder>();
        holder.Model = myPlayerModel_.model;
        holder.colliderType = ColliderType.Body;

        playerCollider_ = collider_.gameObject.AddComponent<MyPlayerCollider>();
        playerCollider_.CollisionStay += OnCollisionStay;

        Shared.Get(out unityEvent_, layer);
        unityEvent_.Subscribe(UnityEventType.Update, UpdateColliders, null);
    }

    /// <summary>
    /// Stops the per-frame updates subscribed in the constructor.
    /// </summary>
    public void Dispose()
    {
        unityEvent_.Unsubscribe(UnityEventType.Update, UpdateColliders);
    }

    private void OnCollisionStay(Collider col)
    {
        var modelHolder = col.GetComponent<PlayerModelHolder>();
        if (modelHolder == null || modelHolder.Model == null)
            return;

        if (!modelHolder.Model.IsMob)
        {
            if (!stopPlayerCollideByTime)
                return;
        }

        if (modelHolder.Model.IsMob)
        {
            if (!stopMobCollideByTime)
                return;
        }

        // Only the first contact of a window sets its start, so repeated stay events extend the
        // window without moving its start.
        if (!playerCollider_.collision)
        {
            playerCollider_.collision = true;
            playerCollider_.bgnTime = UnityEvent.unscaledTime + timeDelay;
        }
        playerCollider_.endTime = UnityEvent.unscaledTime + timeDelay;
    }

    private void UpdateColliders()
    {
        if (collider_ != null)
        {
            float unscaledTime = UnityEvent.unscaledTime;
            // The capsule is enabled before the window starts or after it ends, and disabled
            // inside it.
            bool res = playerCollider_.bgnTime > unscaledTime || playerCollider_.endTime < unscaledTime;
            if (cachedColliderEnabled != res)
            {
                cachedColliderEnabled = res;
                collider_.enabled = res;
            }

            if (playerCollider_.endTime < unscaledTime)
            {
                playerCollider_.collision = false;
            }
        }
    }
}
