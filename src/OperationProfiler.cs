/*
 * Times named operations in ticks and frames and keeps per-frame durations for a CSV dump. TryInit
 * must run first: it creates the shared model once and hooks a FrameDeltaTimeUpdater that appends
 * each frame's unscaled delta. CreateReport files a record under its text as in progress,
 * SetStarted can stamp its start later, and FinishReport stamps the end and moves it to the
 * completed list. The record can have a Unity CustomSampler that begins and ends along with it.
 * The dump saver reads completed records and frame durations from the same model.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Profiling;

#pragma warning disable
public class OperationProfilerController : IOperationProfilerController
{
	private OperationProfilerModel model_;
	/// <summary>
	/// Guards only the creation of the model in TryInit; other members read model_ without taking
	/// it.
	/// </summary>
	private readonly object modelAccessSyncObject_ = new object();

	public long ElapsedTicks
	{
		get { return model_.ElapsedTicks; }
		set { }
	}

	public int NextRecordId => model_.CurrentId + 1;

	/// <summary>
	/// The text is the key: a second CreateReport for text still in progress logs an error and
	/// keeps the first record, while text that has already completed can be reused. With start
	/// false, the start tick and frame are long.MaxValue and int.MaxValue until SetStarted fills
	/// them in.
	/// </summary>
	public void CreateReport(string text, UnityProfilerUsage useUnityProfiler = UnityProfilerUsage.None,
		bool start = true, Dictionary<string, string> properties = null, bool includeInDump = true)
	{
		var createTime = model_.ElapsedTicks;
		var frame = model_.CurrentFrame;
		var record = new ProfilerRecord
		{
			createTime = createTime,
			text = text,
			startTimeTicks = start ? createTime : long.MaxValue,
			endTimeTicks = long.MaxValue,
			properties = properties,
			useUnityProfiler = useUnityProfiler,
			includeInDump = includeInDump,

			createFrame = frame,
			startFrame = start ? frame : int.MaxValue,
			id = model_.NextId,
			inMainThread = model_.InMainThread
		};
		if (!model_.ProcessingRecords.TryAdd(record.text, record))
		{
			Log.Error("Profiler: Recorder with key {0} already exist", text);
			return;
		}

		if (ProfilingSettings.oprofileLogDataCollection)
		{
			Log.Info("Profiler: Create {0}", text);
		}

		if (start)
		{
			StartProfileWithUnityProfiler(record);
		}
	}

	/// <summary>
	/// inMainThread is only ever cleared, so a record that is created, started or finished off the
	/// main thread reports false. The sampler ends before the record leaves the in-progress set.
	/// </summary>
	public void FinishReport(ProfilerRecord record, string additionalText = null)
	{
		var ticks = model_.ElapsedTicks;

		record.endTimeTicks = ticks;
		record.endFrame = model_.CurrentFrame;
		if (!model_.InMainThread)
		{
			record.inMainThread = false;
		}

		if (!string.IsNullOrEmpty(additionalText))
		{
			record.additionalText = additionalText;
		}

		FinishProfileWithUnityProfiler(record);
		model_.ProcessingRecords.Remove(record.text);
		model_.CompletedRecords.Add(record);
		if (ProfilingSettings.oprofileLogDataCollection)
		{
			Log.Info("Profiler: Completed {0}", record.text);
		}
	}

	/// <summary>
	/// Text that has already completed only produces a warning, so a second finish leaves the first
	/// end time unchanged.
	/// </summary>
	public void FinishReport(string text, string additionalText = null)
	{
		if (model_.ProcessingRecords.TryGetValue(text, out var record))
		{
			FinishReport(record, additionalText);
		}
		else
		{
			for (var i = 0; i < model_.CompletedRecords.Count; i++)
			{
				var processedRecord = model_.CompletedRecords[i];
				if (processedRecord.text == text)
				{
					Log.Warning("Profiler: found in completed {0}", text);
					return;
				}
			}

			Log.Warning("Profiler: Not found record {0}", text);
		}
	}

	public ProfilerRecord GetCompletedRecord(string text)
	{
		for (var i = 0; i < model_.CompletedRecords.Count; i++)
		{
			var record = model_.CompletedRecords[i];
			if (record.text == text)
			{
				return record;
			}
		}

		return null;
	}

	public ProfilerRecord[] GetRecordsByTag(FilterTagOption option)
	{
		if(option == null || string.IsNullOrEmpty(option.tagName))
		{
			return model_.CompletedRecords.ToArray();
		}

		var items = model_.CompletedRecords.ToArray();
		return items.Where(r => r.HasTagWithValue(option.tagName, option.tagValues)).ToArray();
	}

	/// <summary>
	/// Looks up by text: a record in progress is returned before a completed one with the same
	/// text, and null if neither exists.
	/// </summary>
	public ProfilerRecord GetRecordsByTag(string text)
	{
		if (model_.ProcessingRecords.TryGetValue(text, out var record))
		{
			return record;
		}

		return GetCompletedRecord(text);
	}

	public void SetStarted(string text)
	{
		if (model_.ProcessingRecords.TryGetValue(text, out var record))
		{
			record.startTimeTicks = model_.ElapsedTicks;
			record.startFrame = model_.CurrentFrame;
			if (!model_.InMainThread)
			{
				record.inMainThread = false;
			}

			StartProfileWithUnityProfiler(record);
			return;
		}

		Log.Warning("Profiler: Not found {0}", text);
	}

	public void StartSaveDumpOnDisk()
	{
		OperationProfilerDumpSaver _ = new OperationProfilerDumpSaver(model_);
	}

	/// <summary>
	/// The lock lets only the first caller create the model, so the updater is created and
	/// subscribed once and later calls return early. Creating a GameObject means that first call
	/// has to come from Unity's main thread.
	/// </summary>
	public void TryInit()
	{
		lock (modelAccessSyncObject_)
		{
			if (model_ != null)
			{
				return;
			}

			model_ = new OperationProfilerModel();
		}
		var gameObject = new GameObject("FrameDeltaTimeUpdater");
		UnityEngine.Object.DontDestroyOnLoad(gameObject);
		var updater = gameObject.AddComponent<FrameDeltaTimeUpdater>();
		updater.OnFrameUpdate += HandleFrameUpdate;
		Log.Info("Profiler: Initialized");
	}

	private void FinishProfileWithUnityProfiler(ProfilerRecord record)
	{
		if (record.useUnityProfiler == UnityProfilerUsage.None || !ProfilingSettings.oprofileAllowUnityProfiling)
		{
			return;
		}

		if (record.useUnityProfiler == UnityProfilerUsage.MainThread)
		{
			return;
		}

		if (record.customSampler != null)
		{
			record.customSampler.End();
		}
	}

	/// <summary>
	/// Example: with FirstFrameIndex 10 and 2 entries, frame 12 appends the third entry and a
	/// repeat call for frame 12 returns early. If frame 13 never arrived, frame 14 appends a fourth
	/// entry and then logs the error because 4 &lt;= 14 - 10.
	/// </summary>
	private void HandleFrameUpdate(int frame, float unscaledDeltaTime)
	{
		if (model_.FrameDurations.Count > frame - model_.FirstFrameIndex)
		{
			return;
		}

		model_.FrameDurations.Add(unscaledDeltaTime);
		if (model_.FrameDurations.Count <= frame - model_.FirstFrameIndex)
		{
			Log.Error("Profiler: Undefined frame");
		}
	}

	private void StartProfileWithUnityProfiler(ProfilerRecord record)
	{
		if (record.useUnityProfiler == UnityProfilerUsage.None || !ProfilingSettings.oprofileAllowUnityProfiling)
		{
			return;
		}

		if (record.useUnityProfiler == UnityProfilerUsage.MainThread)
		{
			return;
		}

		record.customSampler = CustomSampler.Create(record.text);
		record.customSampler.Begin();
	}
}

public class OperationProfilerDumpSaver
{
	private OperationProfilerModel model_;

	public OperationProfilerDumpSaver(OperationProfilerModel model)
	{
		model_ = model;
	}

	/// <summary>
	/// Conditional: calls to these methods are compiled away unless NOT_RETAIL is defined where
	/// they are called.
	/// </summary>
	[Conditional("NOT_RETAIL")]
	public void ScheduleSaveDumpOnDisk(float delay)
	{
		if (!OperationProfiler.Enabled)
		{
			return;
		}
	}

	[Conditional("NOT_RETAIL")]
	public void StartSaveDumpOnDisk()
	{
		if (!OperationProfiler.Enabled)
		{
			return;
		}
		var completedRecordsCopy = model_.CompletedRecords.ToArray();
		Log.Info("Profiler: Found completed {0}", completedRecordsCopy.Length);
		// In the editor the folder sits next to Assets in the project root; in a player it goes
		// under persistentDataPath. File names carry month, day, hour and minute, so dumps made
		// within the same minute share a name.
		var dirPath = Path.Combine(
			Application.isEditor ? Application.dataPath + "/.." : Application.persistentDataPath, "OperationDumps");
		var fullPath = Path.Combine(dirPath, DateTime.Now.ToString("MM.dd HH-mm") + ".csv");
	}

	private void HandleScheduledSaveDumpOnDiskInvoked()
	{
	}

	[Conditional("NOT_RETAIL")]
	private void SaveDumpOnDisk(string directory, string fullPath, ProfilerRecord[] completedRecordsCopy)
	{
		if (!Directory.Exists(directory))
		{
			Directory.CreateDirectory(directory);
		}

		using (var sr = File.CreateText(fullPath))
		{
			try
			{
				sr.Write(
					"Created(ms),StartDelay(ms),Duration(ms),ReportName,Data,CreateFrame,StartFrame,EndFrame,EndFrameDelta(ms),MainThread");
				for (var i = 0; i < completedRecordsCopy.Length; i++)
				{
					var record = completedRecordsCopy[i];
					if (!record.includeInDump)
					{
						continue;
					}

					sr.Write("\r\n");
					sr.Write(record.ToString());
					sr.Write(",");
					sr.Write(record.createFrame);
					sr.Write(",");
					sr.Write(record.startFrame);
					sr.Write(",");
					sr.Write(record.endFrame);
					sr.Write(",");
					// Reads the delta of the frame after endFrame. Example: FirstFrameIndex 100
					// and endFrame 104 give index 5, which is written only if there are at least 6
					// durations, as seconds times 1000 rounded to whole milliseconds; otherwise
					// the column stays empty.
					var frameDeltaIndex = completedRecordsCopy[i].endFrame - model_.FirstFrameIndex + 1;
					if (frameDeltaIndex < model_.FrameDurations.Count)
					{
						sr.Write((1000f * model_.FrameDurations[completedRecordsCopy[i].endFrame - model_.FirstFrameIndex + 1]).ToString("F0"));
					}
					sr.Write(",");
					sr.Write(record.inMainThread);
				}
			}
			catch (Exception ex)
			{
				Exc.Report(3901, "Can not write dump file", ex: ex);
			}
		}
	}
}
#pragma warning restore
