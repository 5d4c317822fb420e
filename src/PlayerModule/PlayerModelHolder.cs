using PlayerModule;
using UnityEngine;

/// <summary>
/// Marks a collider as part of a player's body, so hits and zones find the model.
/// </summary>
public class PlayerModelHolder : MonoBehaviour
{
    public PlayerModel Model;

    public ColliderType colliderType;

    /// <summary>
    /// Makes the body a target: each of its colliders on the characters' layer, carrying the model.
    /// </summary>
    public static void MarkTargets(GameObject body, PlayerModel model)
    {
        foreach (var collider in body.GetComponentsInChildren<Collider>())
        {
            collider.gameObject.layer = RaycastModule.LayerManager.CHARACTERS_LAYER;
            collider.gameObject.AddMissingComponent<PlayerModelHolder>().Model = model;
        }
    }
}
