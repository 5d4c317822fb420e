/*
 * Holds three Transforms, Body, BoxA and BoxB, set in the inspector. The component has no
 * behavior.
 */
using UnityEngine;

public class VoxelSelection : MonoBehaviour 
{
  public Transform Body;
  public Transform BoxA;
  public Transform BoxB;
}
