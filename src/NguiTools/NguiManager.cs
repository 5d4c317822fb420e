/*
 * Builds and owns the NGUI root hierarchy. It sets camera and panel depths and keeps the safe-area
 * widget inset from the full screen whenever the screen size changes. Icon requests try the icon
 * atlas bundle first and fall back to loading a file into a UITexture through NguiFileManager.
 * Init must run before anything reads FullArea or SafeArea. Dispose unhooks both event handlers
 * and destroys the root object.
 */
using System;
using System.Linq;
using UnityEngine;
using SolleTo.Infrastructure;

namespace NguiTools
{
	public class NguiManager : SharedObject
	{
		public NguiAtlasBundle iconsAtlas;

		public bool isLevelEditor;
		public bool useAtlasByDefault;

		public string ErrorSprite { get; set; }
		public UIRootHierarchy FullArea { get; private set; }
		public UIWidget SafeArea { get; private set; }

		private UnityScreenSizeTracker screenSizeTracker_;

		public NguiManager()
		{
			iconsAtlas = new NguiAtlasBundle(1);
		}

		public override void Init()
		{
			UIPanel.addRigidbody = false;
			useAtlasByDefault = true;

			InitUiRoot();

			UnityEvent.IsPlayingChanged += HandleIsPlayingChanged;
		}

		void HandleIsPlayingChanged()
		{
			// In editor builds the whole root is visible only while playing.
			if (CompileConstants.EDITOR)
				FullArea.gameObject.SetActive(UnityEvent.IsPlaying);
		}

		public override void Dispose()
		{
			UnityEvent.IsPlayingChanged -= HandleIsPlayingChanged;

			// A non-null SafeArea marks a built root; only the root's GameObject is destroyed, and
			// FullArea keeps its reference.
			if (SafeArea != null)
			{
				GameObject.Destroy(FullArea.gameObject);
				SafeArea = null;
			}

			if (screenSizeTracker_ != null)
				screenSizeTracker_.ScreenSizeChanged -= HandleScreenSizeChanged;
		}

		public bool HasSprite(string spriteId)
		{
			return iconsAtlas.HasSprite(spriteId);
		}

		/// <summary>
		/// A texture icon: the file at iconPath (the atlas sprite id is for sprite icons only).
		/// </summary>
		public bool SetIconSprite(UITexture texture, string spriteId, string iconPath, bool snap, float alpha)
		{
			NguiFileManager files;
			// Returns false without touching the texture when it is null, the path is empty or no
			// NguiFileManager is registered; spriteId plays no part here.
			if (texture == null || string.IsNullOrEmpty(iconPath) || !this.TrtGetSharedObject(out files))
				return false;
			texture.alpha = alpha;
			files.SetUiTexture(texture, iconPath, null, snap);
			return true;
		}

		public bool SetIconSprite(UISprite spriteInstance, string spriteId, string iconPath = null, bool snap = false)
		{
			if (spriteInstance == null)
				return false;

			// Try to set sprite from atlases
			var lAtlasInfo = iconsAtlas.GetAtlasBySprite(spriteId);
			if (lAtlasInfo != null)
			{
				var spriteData = lAtlasInfo.Prefab.GetSprite(spriteId);

				// The atlas is used in the level editor, or by default when the atlas really holds
				// the sprite or there is no file path to fall back to; a missing sprite with a
				// path falls through to the file.
				if (isLevelEditor || (useAtlasByDefault && (spriteData != null || string.IsNullOrEmpty(iconPath))))
				{	
					// A disabled sprite means an earlier call showed the texture fallback, so that
					// texture is hidden to keep both from drawing.
					if (!spriteInstance.enabled)
					{
						var uiTexture = spriteInstance.GetComponent<UITexture>();
						if (uiTexture != null)
							uiTexture.enabled = false;
 
						spriteInstance.enabled = true;
					}

					spriteInstance.atlas = lAtlasInfo.Prefab;

					// An atlas found by the bundle but lacking the sprite data shows ErrorSprite
					// instead.
					spriteInstance.spriteName = spriteData == null ? ErrorSprite : spriteId;

					if (snap)
						spriteInstance.MakePixelPerfect();

					return true;
				}
			}

			//Add icon texture
			if (!string.IsNullOrEmpty(iconPath))
			{
				spriteInstance.atlas = null;
				spriteInstance.spriteName = string.Empty;

				spriteInstance.enabled = false;

				// The texture copies the sprite's size and depth and is anchored to its object, so
				// it fills the same rect while the sprite stays hidden.
				var uiTexture = NGUITools.AddMissingComponent<UITexture>(spriteInstance.gameObject);
				uiTexture.width = spriteInstance.width;
				uiTexture.height = spriteInstance.height;
				uiTexture.depth = spriteInstance.depth;
				uiTexture.SetAnchor(spriteInstance.gameObject, 0, 0, 0, 0); //Set to anchor for corrected widget width.
				uiTexture.enabled = true;

				spriteInstance.enabled = false;
				NguiFileManager nguiAtlasMgr;
				if (this.TrtGetSharedObject(out nguiAtlasMgr))
					nguiAtlasMgr.SetUiTexture(uiTexture, iconPath, null, snap);
				// Returns true even when no file manager is found to load the texture.
				return true;
			}

			//Set spriteId
			if (!string.IsNullOrEmpty(spriteId))
			{
				var atlas = spriteInstance.atlas;
				if (atlas != null && atlas.GetSprite(spriteId) != null)
				{
					spriteInstance.spriteName = spriteId;
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Returns the sprite's data from the bundle, else ErrorSprite's data, else null.
		/// </summary>
		internal UISpriteData GetSprite(string spriteId)
		{
			var lAtlasInfo = iconsAtlas.GetAtlasBySprite(spriteId);
			var spriteData = lAtlasInfo == null ? null : lAtlasInfo.Prefab.GetSprite(spriteId);
			if (spriteData == null)
			{
				lAtlasInfo = iconsAtlas.GetAtlasBySprite(ErrorSprite);
				spriteData = lAtlasInfo == null ? null : lAtlasInfo.Prefab.GetSprite(ErrorSprite);
			}

			return spriteData;
		}

		void HandleScreenSizeChanged()
		{
			var xDist = 0;

			var safeArea = Screen.safeArea;
			if (safeArea.width < Screen.width)
				xDist = (int)(UnityEngine.Screen.width - Screen.safeArea.width) / 2;

			// The developer setting forces a visible 100 px inset when the device reports none.
			if (DeveloperSettings.visibleSafeArea && xDist <= 0)
				xDist = 100;

			SafeArea.SetAnchor(
				FullArea.gameObject,
				0, xDist, 0, 0,
				1, -xDist, 1, 0);
		}

		void InitUiRoot()
		{
			var nguiPrefabMgr = this.GetSharedObject<PrefabsManagerNGUI>();
			nguiPrefabMgr.Load(PrefabHolders.NguiPrefabsHolder);

			FullArea = nguiPrefabMgr.Instantiate<UIRootHierarchy>(PrefabNames.UIRoot);
			SafeArea = FullArea.safeArea;

			UnityEngine.Object.DontDestroyOnLoad(FullArea.gameObject);
			// Higher depth draws on top, so the tutorial panel covers the cursor, which covers the
			// common and back panels.
			FullArea.UICamera.depth = 8;
			FullArea.ChestsCamera.depth = 9;
			FullArea.CommmonPanel.depth = 100;
			FullArea.ControlsPanel.depth = 2;
			FullArea.BackPanel.depth = 75;

			FullArea.CursorPanel.depth = 900;
			FullArea.TopRightPanel.depth = 902;

			FullArea.TutorialPanel.depth = 910;

			FullArea.Cursor.InitCursor();

			this.GetSharedObject(out screenSizeTracker_);
			screenSizeTracker_.ScreenSizeChanged += HandleScreenSizeChanged;
			// Called once directly so the anchors are right before any size change is reported.
			HandleScreenSizeChanged();
		}
	}
}
