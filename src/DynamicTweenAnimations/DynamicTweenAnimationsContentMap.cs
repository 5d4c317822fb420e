/*
 * Holds tween settings. TweensSettings is a serializable record whose nullable fields can be left
 * unset. The content map builds one static TweenSettingsEntry when settings are deserialized and
 * leaves regular content loading to the base class.
 */
using System;
using SolleTo;
using SolleTo.Content;
using DG.Tweening;
using DynamicTweenAnimations;
using UnityEngine;

namespace DynamicTweenAnimations
{
	[Serializable]
	public class TweensSettings
	{
		public string startKey;
		public float start;
		public string durationKey;
		public float duration;
		public string hierarchy;
		public string valueName;
		public float? alpha;
		public float? x;
		public float? y;
		public float? z;
		public Ease? ease;
		public bool from;
		public bool relative;
	}
	
	public class DynamicTweenAnimationsContentMap : ContentMapBase
	{
		public static TweenSettingsEntry TweenSettings;
		public override void DeserializeSettings()
		{
			TweenSettings = new TweenSettingsEntry();
			TweenSettings.Deserialize();
		}
	}
}
