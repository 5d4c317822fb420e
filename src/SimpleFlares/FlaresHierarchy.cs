/*
 * Scene component holding the light source transform, distance curves multiplied into every flare,
 * and the flare list a controller renders.
 */
using System;
using UnityEngine;

namespace SimpleFlares
{
	public class FlaresHierarchy : MonoBehaviour
	{
		public Transform         sunTransform;
		public Material          material;

		public AnimationCurve    curveDistanceScale;
		public AnimationCurve    curveDistanceAlpha;

		[NonSerialized]
		public FlaresController  controller;
	    
		public Flare[]           flares;
	}
}
