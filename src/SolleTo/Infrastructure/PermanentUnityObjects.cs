/*
 * Keeps Unity objects alive across scene loads and destroys them together on Dispose. Init must
 * run before Add because it creates the list, and after Dispose the list is null until Init runs
 * again.
 */
using System.Collections.Generic;
using UnityEngine;

using Object=UnityEngine.Object;


namespace SolleTo.Infrastructure
{
	public class PermanentUnityObjects : SharedObject
	{
		List<Object> objects;

		public override void Init()
		{
			objects = new List<Object>();
		}
		
		public void Add(Object obj)
		{
			DontDestroyOnLoad(obj);
			objects.Add(obj);
		}
		
		public override void Dispose()
		{
			foreach(var item in objects)
			{
				// Unity's overloaded null check is also true for objects that were already
				// destroyed, so those are skipped.
				if(item != null)
				{
                    Destroy(item);
                }
            }

            objects.Clear();
			objects = null;
	    }
	}
}
