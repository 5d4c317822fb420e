/*
 * Holds a pass box collider and a trigger box collider, and hands the other collider of each
 * trigger entry to Triggered subscribers.
 */
using System;
using UnityEngine;

public class ColliderZoneViewHierarchy : MonoBehaviour
{
	public BoxCollider passCollider;
	public BoxCollider triggerCollider;
	public event Action<Collider> Triggered;
	
	private void OnTriggerEnter(Collider other)
	{
		Extensions.SafeInvoke(Triggered, other);
	}
}
