using UnityEngine;

/// <summary>
/// The spinning alert light: trans1 turns slowly on x and z, trans2 fast on y.
/// </summary>
public class VoxelAlertLightHierarchy : MonoBehaviour
{
  public Transform trans1;
  public Transform trans2;
}
