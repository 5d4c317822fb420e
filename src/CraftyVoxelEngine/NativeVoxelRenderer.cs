/*
 * Connects Unity's rendering to a native voxel library. Init fetches the shared model, engine and
 * loader. Once data is loaded, a handler runs before each camera renders; for the main camera with
 * a textured solid material, it sends the culling matrix and queues the native render event.
 * Material textures and lighting values go to the native side on load, when the loader reports
 * changes, and when the ambient color is set.
 */
using UnityEngine;
using SolleTo.Utils;
using System;
using UnityEngine.Rendering;
using System.Runtime.InteropServices;

namespace CraftyVoxelEngine
{
	public class NativeVoxelRenderer : SharedObject
	{
		[DllImport("VoxelCore")]
		private static extern void SetDeviceType(GraphicsDeviceType deviceType);

		[DllImport("VoxelCore")]
		private static extern IntPtr GetRenderEventFunc();

		[DllImport("VoxelCore")]
		private static extern void SetCameraMatrix(Matrix4x4 matrix);

		[DllImport("VoxelCore")]
		private static extern void SetCullingMatrix(Matrix4x4 matrix);

		[DllImport("VoxelCore", EntryPoint = "SetMaterialParametersEmergency")]
		private static extern void SetMaterialParameters(int matId, IntPtr tex, Color32 skyLight, Color32 ambientLight, float normalPower);

		[DllImport("VoxelCore")]
		private static extern void ClearChunks();

		[DllImport("VoxelCore")]
		public static extern bool IsMeshAtPosition(VoxelKey globalKey);

		[DllImport("VoxelCore")]
		public static extern void SetDrawTestQuad(bool draw);

		/// <summary>
		/// Passed with the native callback to GL.IssuePluginEvent so the library can tell which
		/// event it received.
		/// </summary>
		public int eventId = 1;
		VoxelEngine engine_;
		VoxelEngineModel model_;
		AverageDurationAccount account_;
		public Camera mainCamera;
		public bool EnableOnRenderInvoke = true;
		public bool EnableMaterialChecking = true;
		public bool EnableOpenGLIssue = true;

		public bool ShowCullingInEditorWindow = false;

		public bool Enabled = true;

		VoxelLoader voxelLoader_;

		public NativeVoxelRenderer()
		{

		}

		/// <summary>
		/// Must run before OnDataLoaded and Dispose, which use the loader and model it fetches.
		/// Enabled holds what the native core returns for the model's request.
		/// </summary>
		public override void Init()
		{			
			
			account_ = new AverageDurationAccount();
			account_.name = "NativeVoxelRenderer";

			GetSharedObject(out model_);			
			GetSharedObject(out engine_);
			
			GetSharedObject(out voxelLoader_);

			Enabled = engine_.core.EnableNativeRendering(model_.EnableNativeRendering);
			Log.Warning("TEST: EnableNativeRendering("+model_.EnableNativeRendering+") => " + Enabled);

			voxelLoader_.MaterialAttributesChanged += HandleMaterialAttributesChanged;
			
		}

		void HandleMaterialAttributesChanged()
		{
			UpdateMaterials();
		}

		/// <summary>
		/// Camera.onPreRender fires for every camera, so OnRender itself filters to mainCamera.
		/// </summary>
		public override void OnDataLoaded()
		{
			Camera.onPreRender += OnRender;

			UpdateMaterials();
		}

		public override void Dispose()
		{			
			voxelLoader_.MaterialAttributesChanged -= HandleMaterialAttributesChanged;

			Camera.onPreRender -= OnRender;
		}

		public void OnRender(Camera cam)
		{

			if(!Enabled)
				return;

			if(!EnableOnRenderInvoke)
				return;

			if(mainCamera == null)
				return;

			// Timing covers every camera that passes the checks above, including ones that skip
			// the native call.
			account_.Start();

			var mat = model_.solidMaterial;	

			bool matOk = EnableMaterialChecking && 
				(mat != null && mat.mainTexture != null);

			if(cam == mainCamera)
			{
				if(matOk)
				{
					// Unity's culling matrix is the projection times the world-to-camera matrix by
					// default.
					SetCameraMatrix(mainCamera.cullingMatrix);

					//ATTENTION: This function is invoked last to ensure that 
					//			All synchronized points are consumed in the same frame

					if(EnableOpenGLIssue)
					{
						// The plugin event makes Unity call this native function on the render
						// thread, passing eventId.
						var ptr = GetRenderEventFunc();
						GL.IssuePluginEvent(ptr, eventId);
					}
				}
			}

			account_.End();
		}

		public void Clear()
		{
			ClearChunks();
		}

		public void UpdateMaterials()
		{
			ApplyVoxelMaterial(VoxelMaterialType.SOLID, model_.solidMaterial);
			ApplyVoxelMaterial(VoxelMaterialType.CUTOUT, model_.transMaterial);
		}

		/// <summary>
		/// Needs a non-null main texture and reads three shader properties. The Color values
		/// convert implicitly to Color32 for the native call.
		/// </summary>
		private void ApplyVoxelMaterial(int id, Material material)
		{
			Log.Temp("TEST: ApplyVoxelMaterial" +
				" sky: " + material.GetColor("_SkyLight") +
				" ambient: " + material.GetColor("_AmbientLight") +
				" normal: " + material.GetFloat("_NormalPower"));

			var texPtr = material.mainTexture.GetNativeTexturePtr();

			SetMaterialParameters(id,
				texPtr,
				material.GetColor("_SkyLight"),
				material.GetColor("_AmbientLight"),
				material.GetFloat("_NormalPower"));
		}

		public Color AmbientColor
		{
			get
			{				
				return model_.solidMaterial.GetColor("_AmbientLight");
			}
			// Both materials get the same color and are then re-sent, so the native side sees the
			// new value.
			set
			{
				model_.solidMaterial.SetColor("_AmbientLight", value);
				model_.transMaterial.SetColor("_AmbientLight", value);
								
				UpdateMaterials();
			}
		}
	}

}
