/*
 * Implements IJsonSerializer by handing both directions to Unity's JsonUtility.
 */
using UnityEngine;

namespace SolleTo
{
	public class UnityJsonSerializer : IJsonSerializer
	{
		public T Deserialize<T>(string json) => JsonUtility.FromJson<T>(json);
		public string Serialize(object obj) => JsonUtility.ToJson(obj);
	}
}
