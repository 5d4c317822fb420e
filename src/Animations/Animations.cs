/*
 * Lets inspector flags drive an Animator each frame, firing triggers or jumping to states, and
 * declares a content map that loads animation settings, animation entries and clip entries.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SolleTo.Content;
using SolleTo;



[RequireComponent(typeof(Animator))]

public class RuntimeAnimatorTrigger : MonoBehaviour{

	private Animator animator;
	
    public RuntimeAnimatorTriggerEntry[] triggers;
    public RuntimeAnimatorTriggerEntry[] states;
   
    void Start () {
		animator = GetComponent<Animator>();		
	}
	
	/// <summary>
	/// While an entry's set stays true, its trigger fires every frame. setOnce fires the trigger
	/// one time and is then cleared. The clear persists because each entry is a class instance held
	/// by the array.
	/// </summary>
	void Update () {
	if(triggers!= null)
		for (int i = 0; i < triggers.Length; i++) {

			var e = triggers[i];
			if( e.set) animator.SetTrigger(e.name);
			if (e.setOnce) {
				
				e.setOnce = false;
				animator.SetTrigger(e.name);
			}
		}

		// State entries ignore set; setOnce calls Play on the named state once.
		if (states != null)
			for (int i = 0; i < states.Length; i++) {

				var e = states[i];
				if (e.setOnce) {

					e.setOnce = false;
					animator.Play(e.name);
				}
			}
    }
	
}


[Serializable]
public class RuntimeAnimatorTriggerEntry {
    public string name;
    public bool set;
    public bool setOnce;
}

namespace Animations {
	public class AnimationsContentMap : ContentMapBase {
		public static AnimationSettingsEntries AnimationSettings;
		public static Dictionary<int, AnimationsEntries> Animations;
		public static Dictionary<int, AnimationClipsEntries> AnimationClips;

		public override void Deserialize() {
			// Key deserialization runs before the read that uses AnimationsContentKeys.animations.
			AnimationsContentKeys.Deserialize();
			AnimationSettings = FillSettings<AnimationSettingsEntries>("settings");
			Animations = ReadInt<AnimationsEntries>(AnimationsContentKeys.animations);
			AnimationClips = ReadInt<AnimationClipsEntries>("animation_clips");
			base.Deserialize();
		}
	}
}
