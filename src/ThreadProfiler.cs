/*
 * Runs a queued action once on the next Update, after renaming the GameObject to debugName; it
 * clears the field first, so the action can queue another.
 */
using System;
using UnityEngine;

public class ThreadProfiler : UnityEngine.MonoBehaviour
{
	public Action action;

	public string debugName;

	private void Update()
	{
		if (this.action != null)
		{
			this.gameObject.name = this.debugName;
			Action action = this.action;
			this.action = null;
			action();
		}
	}
}
