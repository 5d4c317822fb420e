/*
 * Component that exposes a serialized prefab array and an isNGUIItems flag.
 */
using UnityEngine;

namespace SolleTo.Infrastructure
{
	public class PrefabsHolder : MonoBehaviour
	{
		public GameObject[] prefabs;
		public bool isNGUIItems;
	}
}
