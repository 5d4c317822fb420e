/*
 * Keeps a Unix-second clock as an offset from realtimeSinceStartup. It also raises EachSecondTick
 * from a repeating one-second timer, which Init creates, so no ticks fire before Init.
 */
using System;
using SolleTo.Utils;
using UnityEngine;

namespace SolleTo.Infrastructure;

public class TimeManager : SharedObject
{
	private int startTimestamp_;

	private UnityTimer eachSecondTimer_;

	private UnityTimerManager unityTimerManager_;

	public int CurrentTimestamp => this.startTimestamp_ + (int)UnityEvent.realtimeSinceStartup;

	public event Action EachSecondTick;

	public override void Init()
	{
		this.SetTime(TimeUtils.DateTimeToUnixTimestamp(DateTime.Now));
		this.GetSharedObject<UnityTimerManager>(out this.unityTimerManager_);
		this.eachSecondTimer_ = this.unityTimerManager_.SetTimer(1f, true);
		this.eachSecondTimer_.repeat = true;
		this.eachSecondTimer_.Completed += OnEachSecondTimerTick;
	}

	private void OnEachSecondTimerTick()
	{
		this.EachSecondTick.SafeInvoke();
	}

	public void SetTime(int timestamp)
	{
		// Stores an offset so that CurrentTimestamp keeps advancing: timestamp 1000 set at 12.7 s
		// stores 988, and at 20.3 s CurrentTimestamp reads 988 + 20 = 1008.
		this.startTimestamp_ = timestamp - (int)UnityEvent.realtimeSinceStartup;
	}
}
