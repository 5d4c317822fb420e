/*
 * Full-screen black fade overlay. The constructor loads the prefab holder, instantiates the
 * hierarchy under the full-area root, stretches the background over that root and hides the
 * overlay. PlayFadeOut shows the overlay and tweens the background alpha from 0 to 1. PlayFadeIn
 * tweens the colour to transparent white and deactivates the object when it finishes. Each play
 * call replaces sequence_, and Dispose kills it before destroying the instance.
 */
using NguiTools;
using HudSystem;
using DG.Tweening;
using UnityEngine;

namespace DeathScreenModule
{
	public class DeathBlackScreen : HeadUpDisplay
	{
		private readonly DeathBlackScreenHierarchy hierarchy_;
		private Sequence sequence_;

		public DeathBlackScreen()
		{
			prefabsManager.Load(PrefabHolders.DeathScreenPrefabHolder);
			hierarchy_ = prefabsManager.InstantiateNGUIIn<DeathBlackScreenHierarchy>(PrefabNamesNgui.DeathBlackScreen, nguiManager.FullArea.gameObject);

			if (hierarchy_.background != null)
			{
				hierarchy_.background.SetAnchor(nguiManager.FullArea.gameObject, 0, 0, 0, 0);
			}

			// Depth 1030 is above the 250 that DeathScreenHudBase gives its panel, so this overlay
			// draws over the death screen.
			hierarchy_.panel.depth = 1030;
			hierarchy_.gameObject.SetActive(false);
		}

		public override void Dispose()
		{
			if (sequence_ != null)
			{
				sequence_.Kill();
			}

			GameObject.Destroy(hierarchy_.gameObject);
			base.Dispose();
		}

		public Tween PlayFadeOut(float duration)
		{
			hierarchy_.gameObject.SetActive(true);
			hierarchy_.background.color = Color.black;
			hierarchy_.background.alpha = 0;

			sequence_ = DOTween.Sequence();
			sequence_.Append(DOTween.To(() => hierarchy_.background.alpha, (a) => hierarchy_.background.alpha = a, 1, duration).SetEase(Ease.OutQuad));
			return sequence_;
		}

		public Tween PlayFadeIn(float duration)
		{
			var colorTmp = Color.white;
			colorTmp.a = 0;

			sequence_ = DOTween.Sequence();
			// This tweens the whole colour rather than only alpha, so RGB also moves from black
			// toward white while the overlay fades out.
			sequence_.Append(DOTween.To(() => hierarchy_.background.color, (c) => hierarchy_.background.color = c, colorTmp, duration).SetEase(Ease.InQuad));
			sequence_.AppendCallback(() => hierarchy_.gameObject.SetActive(false));
			return sequence_;
		}
	}
}
