/*
 * Component exposing a panel and a background widget, which DeathBlackScreen reads from its
 * instantiated prefab.
 */
using UnityEngine;

public class DeathBlackScreenHierarchy : MonoBehaviour
{
	public UIPanel panel;
	public UIWidget background;
}
