/*
 * Unity component holding a serializable list of mob, owner and sequence entries for inspection.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MobsModule.Online
{
	public class OwnerDebug : MonoBehaviour
	{
		public List<MobDebug> list;
	}

	[System.Serializable]
	public class MobDebug
	{
		public string pers;
		public string owner;
		public int seq;
	}
}
