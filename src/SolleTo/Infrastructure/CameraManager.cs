using UnityEngine;

namespace SolleTo.Infrastructure
{
    /// <summary>
    /// The cameras of the game: the player's camera once a location has set it.
    /// </summary>
    public class CameraManager : SharedObject
    {
        public Camera PlayerCamera { get; set; }
    }
}
