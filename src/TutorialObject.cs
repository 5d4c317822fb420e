using UnityEngine;

/// <summary>
/// Marks an object that tutorial steps find by its ID.
/// </summary>
public class TutorialObject : MonoBehaviour
{
    public int ID;
}
