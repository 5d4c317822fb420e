/*
 * Holds the mesh renderer that MapZoneDebugView tints and sizes to show a zone.
 */
using UnityEngine;

public class DebugZoneViewHierarchy : MonoBehaviour
{
	public MeshRenderer meshRenderer;
}
