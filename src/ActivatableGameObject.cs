using UnityEngine;

/// <summary>
/// This non-generic base lets code look up any ActivatableGameObject&lt;T&gt;, whatever T is.
/// </summary>
public class ActivatableGameObject : MonoBehaviour
{

}

//Generic way to access any script of an active game object
public class ActivatableGameObject<T> : ActivatableGameObject where T : Component
{
	//The script that references the game object when it is disactive
	public T value;
}
