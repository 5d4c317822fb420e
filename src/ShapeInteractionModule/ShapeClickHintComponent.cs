/*
 * Shape component whose Init and Dispose do nothing.
 */
using UnityEngine;

using GraphicsLoaderModule;
using FxEngineModule;

namespace ShapeInteractionModule
{
	public class ShapeClickHintComponent : ShapeComponent
	{
		public override void Init()  
		{
		}

		public override void Dispose()
		{
		}
	}
}
