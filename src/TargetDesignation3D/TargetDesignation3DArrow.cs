/*
 * Drives a 3D pointer object that is loaded asynchronously from a bundle, parented under a given
 * transform, and turned each frame toward a shared target point or direction. The constructor
 * reads the shared designation model, files manager and player model, then starts the load.
 * InitDesignationModel later instantiates the object, collects its renderers and sets ready.
 * Update, called each frame, runs the show/hide transition, then smooths the look target and
 * rotates the pointer. Last, it multiplies the hiding, distance and shader-cap alpha factors and
 * writes the result to the materials only when it changes.
 */
using System;
using SolleTo.Infrastructure;
using SolleTo.Infrastructure.FileSystem;
using CraftyBundles;
using SolleTo.Utils.Unity;
using PlayerModule.MyPlayer;
using ShapesModule;
using UnityEngine;

namespace TargetDesignation3D
{
    public class TargetDesignation3DArrow : IDisposable
    {
        private FileHolder fileHolder_;
        private FilesManager filesManager_;
        private MyPlayerModel playerModel_;

        private TargetDesignation3DModel model_;
        private TargetDesignation3DArrowModel arrowModel_;
        Renderer[] renderers;
	
        /// <summary>
        /// Direction of the show/hide transition; starting true means a new pointer begins hidden
        /// and eases in once the model reports it is not hidden.
        /// </summary>
        private bool fullHide_ = true;
        private int viewLayer_;
        private Vector3 lookAtPosition_;
        private Vector3 lookAtDirection_;
        private Transform parentTransform_;
        private Transform targetDesignator_;

        /// <summary>
        /// Transition progress from 0 (hidden) to 1 (shown), applied as position, scale or alpha
        /// depending on the hiding type.
        /// </summary>
        private float localValue_;
	
        private float alphaByCloseTarget_;
        private float alphaByHiding_;
        private float alpha_;
        /// <summary>
        /// Upper bound on the final alpha, lowered to 0.5 when a material uses the additive
        /// particle shader.
        /// </summary>
        private float maxAlpha_ = 1f;

        public bool ready;
        private float visibleVelocity_;
        private float visibleDistanceVelocity_;

        private Vector3 positionVelocity_ = Vector3.zero;
        private Vector3 directionVelocity_ = Vector3.zero;

        public TargetDesignation3DArrow(TargetDesignation3DArrowModel arrowModel, Transform parent, int viewLayer, int layer)
        {
            Shared.Get(out model_);
            Shared.Get(out filesManager_, layer);
            Shared.Get(out playerModel_);
            ready = false;
            localValue_ = 0f;
            arrowModel_ = arrowModel;
            viewLayer_ = viewLayer;
            parentTransform_ = parent;

            // Unless both alpha hiding and alpha-by-closest-target are enabled, both factors start
            // at 1, so a factor that is never updated drops out of the product in CalcAlpha. With
            // both enabled they start at 0 and the pointer fades in from invisible.
            if (arrowModel.hidingType != DesignationHidingType.Alpha || !arrowModel.enableAlphaByClosestTarget) {
                alphaByHiding_ = 1;
                alphaByCloseTarget_ = 1;
            }

            LoadDesignationModel();
        }

        public void Emplace(Vector3 position)
        {
            if (targetDesignator_ != null) {
                targetDesignator_.position = position;
            }
        }
    
        public void Dispose()
        {
            if (targetDesignator_ != null) {
                UnityEngine.Object.Destroy(targetDesignator_.gameObject);
            }
        }

        /// <summary>
        /// Returns 1 when the horizontal distance is at or below minDistance, 0 at or beyond
        /// maxDistance, and a linear value between; e.g. min 2, max 10 and horizontal distance 6
        /// give 1 - 0.5 = 0.5. The full 3D distance, taken before y is dropped, also sets
        /// hiddenByDistance on the shared model when looking from the player.
        /// </summary>
        private float CalculateVerticalAnglePower(Vector3 target, Vector3 center)
        {
            Vector3 vector = target - center;
            model_.hiddenByDistance = model_.lookFromPlayer && vector.magnitude < arrowModel_.hideDistance;
            vector.y = 0;
            var value = (vector.magnitude - model_.minDistance) / (model_.maxDistance - model_.minDistance);
            return Mathf.Clamp01(1 - value);
        }

        public void Update()
        {
            UpdateVisibility();
            // Rotation is only updated once the object is loaded and the shared model has both a
            // target and a direction.
            if (model_.target.HasValue && model_.direction.HasValue && targetDesignator_ != null) {
                lookAtPosition_ = Vector3.SmoothDamp(lookAtPosition_, model_.target.Value, ref positionVelocity_, arrowModel_.lookDuration);
                lookAtDirection_ = Vector3.SmoothDamp(lookAtDirection_, model_.direction.Value, ref directionVelocity_, arrowModel_.lookDuration);

                // From the player, the pointer takes the smoothed direction itself; otherwise it
                // aims from its own position at the smoothed target point.
                var position = !model_.lookFromPlayer ? targetDesignator_.position : playerModel_.model.Position;
                var alphaByDistanceToCamera = CalculateVerticalAnglePower(lookAtPosition_, position);
                targetDesignator_.rotation = !model_.lookFromPlayer ? Quaternion.LookRotation(lookAtPosition_ - position) : 
                    Quaternion.LookRotation(lookAtDirection_);

                // Keeping only the yaw gives a level version of the rotation, used alone when
                // flatRotationOnly is set.
                var angles = targetDesignator_.localEulerAngles;
                angles.x = 0;
                angles.z = 0;
                var flatRotation = Quaternion.Euler(angles);
                if (arrowModel_.flatRotationOnly) {
                    targetDesignator_.localRotation = flatRotation;
                }
                else {
                    var rotation = targetDesignator_.localRotation;
                    // Blend weight 1 keeps the full pitched rotation for near targets, and 0
                    // levels the pointer for far ones.
                    targetDesignator_.localRotation = Quaternion.Slerp(flatRotation, rotation, alphaByDistanceToCamera);
                }
            }
            
            UpdateAlphaByClosestTarget();
            var alpha = CalcAlpha();
            // Materials are rewritten only when the combined alpha changes.
            if (alpha != alpha_) {
                SetObjectAlpha(alpha);
            }
        }
	
        private void UpdateVisibility()
        {
            if (targetDesignator_ == null) {
                return;
            }
            targetDesignator_.gameObject.SetActive(arrowModel_.Visible);
            // Eases toward 0 while hiding and toward 1 while showing, with hideDuration as the
            // smoothing time.
            localValue_ = Mathf.SmoothDamp(localValue_, fullHide_ ? 0 : 1, ref visibleVelocity_, arrowModel_.hideDuration);
            // The direction flips only when localValue_ is within hideDuration of its current end
            // and model_.hidden disagrees, so a started transition runs nearly to its end before
            // reversing.
            if (fullHide_) {
                if (localValue_ <= arrowModel_.hideDuration && !model_.hidden) {
                    fullHide_ = false;
                }
            }
            else if (localValue_ >= 1 - arrowModel_.hideDuration && model_.hidden) {
                fullHide_ = true;
            }
            // Only one effect is applied; for Alpha the value feeds CalcAlpha instead of the
            // transform.
            switch (arrowModel_.hidingType) {
                case DesignationHidingType.Shift:
                    targetDesignator_.localPosition = Vector3.Lerp(arrowModel_.hiddenPosition, arrowModel_.screenPosition, localValue_);
                    break;
                case DesignationHidingType.Scale:
                    targetDesignator_.localScale = Vector3.one * localValue_;
                    break;
                case DesignationHidingType.Alpha:
                    alphaByHiding_ = localValue_;
                    break;
            }
        }

        private void UpdateAlphaByClosestTarget()
        {
            if (targetDesignator_ == null || !arrowModel_.enableAlphaByClosestTarget) {
                return;
            }
            // Alpha goes from 0 at minAlphaDistance to 1 at maxAlphaDistance; with min 1 and max
            // 5, a distance of 3 gives 0.5. With hidePointerByDistance off the goal is always 1.
            float magnitude = (lookAtPosition_ - targetDesignator_.position).magnitude;
            var alphaByPosition = !model_.hidePointerByDistance ? 1 : Mathf.InverseLerp(model_.minAlphaDistance, model_.maxAlphaDistance, magnitude);
            alphaByCloseTarget_ = Mathf.SmoothDamp(alphaByCloseTarget_, alphaByPosition, ref visibleDistanceVelocity_, arrowModel_.hideDuration);
        }

        private float CalcAlpha()
        {
            return alphaByCloseTarget_ * alphaByHiding_ * maxAlpha_;
        }

        private void SetObjectAlpha(float alpha)
        {
            alpha_ = alpha;
            // Anything at or below 0.001 counts as invisible for visibleByAlpha.
            arrowModel_.visibleByAlpha = alpha_ > 0.001f;
            if (renderers != null) {
                for (int i = 0; i < renderers.Length; i++) {
                    var renderer = renderers[i];
                    if (renderer == null || renderer.material == null)
                        continue;
                    // Materials without _Color fall back to _TintColor; a material with neither
                    // keeps its alpha.
                    if (!TrySetAlphaColor(renderer.material, "_Color", alpha_)) {
                        TrySetAlphaColor(renderer.material, "_TintColor", alpha_);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false without touching the material when the property is absent, so the caller
        /// can try another name.
        /// </summary>
        private static bool TrySetAlphaColor(Material material, string propName, float alpha)
        {
            if (!material.HasProperty(propName)) {
                return false;
            }
            Color color = material.GetColor(propName);
            color.a = alpha;
            material.SetColor(propName, color);
            return true;
        }
		
        private void LoadDesignationModel()
        {
            // InitDesignationModel runs as the load callback; a missing id is reported and the
            // pointer never becomes ready.
            if (ShapesContentMap.ObjectModels.TryGetValue(arrowModel_.pointerModelId, out var entry)) {
                filesManager_.AddLoadBundleTask(entry.GetFullBundlePath(), InitDesignationModel);
            }
            else {
                Exc.Report(ExceptionId.TargetDesignation3DLocalModelMissing, "Target Designation 3D model not defined!", this);
            }
        }
		
        private void InitDesignationModel(FileHolder fileHolder)
        {
            // Nothing is instantiated if the load finishes after the files manager was disposed.
            if (filesManager_.Disposed) {
                return;
            }

            fileHolder_ = fileHolder;
            if (!RenderHierarchyUtils.TryInstansiate(fileHolder_, out var gameObject)) {
                Exc.Report(ExceptionId.TargetDesignation3DInstantiate, "Can't instantiate Target Designation 3D model!", this);
                return;
            }

            targetDesignator_ = gameObject.transform;
            targetDesignator_.SetParent(parentTransform_);
            targetDesignator_.localPosition = arrowModel_.hiddenPosition;
            targetDesignator_.localScale = Vector3.one * arrowModel_.pointerScale;
            var designation3DModelHolder = gameObject.AddComponent<TargetDesignation3DModelHolder>();
            designation3DModelHolder.model = model_;
            renderers = gameObject.GetComponentsInChildren<Renderer>();

            Shader shader = Shader.Find("Particles/Alpha Blended");
            Shader supportDiffuseShader = Shader.Find("Particles/Additive");

            for (int i = 0; i < renderers.Length; i++) {
                var renderer = renderers[i];
                if (renderer == null || renderer.material == null)
                    continue;

                // Mobile particle shaders are swapped for the standard particle ones; the additive
                // variant also caps alpha at half.
                if (renderer.material.shader.name == "Mobile/Particles/Alpha Blended" && shader != null) {
                    renderer.material.shader = shader;
                } else if (renderer.material.shader.name == "Mobile/Particles/Additive" && shader != null) {
                    maxAlpha_ = 0.5f;
                    renderer.material.shader = supportDiffuseShader;
                }
            }

            gameObject.SetLayer(viewLayer_);
            // Needed because alpha_ starts at 0: if the computed alpha is also 0, Update sees no
            // change and never writes it, leaving the material's own alpha visible.
            if (arrowModel_.enableAlphaByClosestTarget) {
                SetObjectAlpha(CalcAlpha());
            }

            ready = true;
        }
    }
}
