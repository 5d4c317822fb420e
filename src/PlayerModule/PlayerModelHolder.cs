using PlayerModule;
using UnityEngine;

/// <summary>
/// Marks a collider as part of a player's body, so hits and zones find the model.
/// </summary>
public class PlayerModelHolder : MonoBehaviour
{
    public PlayerModel Model;

    public ColliderType colliderType;
}
