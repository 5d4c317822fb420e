/*
 * Owns shared effects for a voxel target cursor: a cursor controller, an extra camera drawn over
 * the player camera, and a spinning alert light. Looping tweens animate the light's angles, and
 * each Update event copies them to its transforms. Init acquires shared services and builds these
 * pieces; Dispose unsubscribes first and then tears them down. Cursor meshes are cached per voxel
 * model id. OnDataLoaded pre-renders the model with id 1 and stores it under ids 0 to 2, and
 * GetMeshForVoxel renders and caches other models on demand before handing the mesh and the
 * voxel's rotation to a callback.
 */
using System;
using System.Collections.Generic;
using CraftyBundles;
using DG.Tweening;
using SolleTo.Infrastructure;
using SolleTo.Infrastructure.FileSystem;
using SolleTo.Utils.Unity;
using CraftyVoxelEngine;
using CraftyVoxelEngine.Content;
using PlayerCameraModule;
using ShapesModule;
using UnityEngine;
using Mesh = CraftyVoxelEngine.Mesh;
using Object = UnityEngine.Object;

namespace TargetDesignation3D
{
    public class VoxelTargetCursorManager : SharedObject
    {
        /// <summary>
        /// Voxel key of the last position passed to Show; Hide leaves it unchanged.
        /// </summary>
        public VoxelKey CurrentKey { get; private set; }

        float xDelay_ = 45f;
        float yDelay_ = 2f;
        float zDelay_ = 45.473f;
        private  UnityEvent unityEvent_;
        private PrefabsManager prefabsManager_;
        private PlayerCameraManager playerCamera_;
        private VoxelEngine engine_;
        /// <summary>
        /// Cursor meshes keyed by voxel model id, filled by CacheFirstMesh and GetMeshForVoxel.
        /// </summary>
        Dictionary<int, CursorMesh> meshes_;
        Camera effectCamera_;

        float xAngle;
        float yAngle;
        float zAngle;
        private DG.Tweening.Tweener xTweener_;
        private DG.Tweening.Tweener yTweener_;
        private DG.Tweening.Tweener zTweener_;

        VoxelAlertLightHierarchy alertLightHierarchy_;
        VoxelTargetCursorController targetCursor_;

        public override void Init()
        {
            GetSharedObject(out unityEvent_);
            GetSharedObject(out prefabsManager_);
            GetSharedObject(out playerCamera_);
            GetSharedObject(out engine_);
            meshes_ = new Dictionary<int, CursorMesh>();
            prefabsManager_.Load(PrefabHolders.TargetDesignation3dPrefabsHolder);
            targetCursor_ = new VoxelTargetCursorController(this);
            CreateCamera();
            CreaceAlertLight();

            // Subscribing last means Update only runs once the alert light exists.
            unityEvent_.Subscribe(UnityEventType.Update, Update);
        }

        public override void Dispose()
        {
            // Unsubscribing first stops Update from touching the alert light after it is
            // destroyed.
            unityEvent_.Unsubscribe(UnityEventType.Update, Update);
            targetCursor_.Dispose();
            if (effectCamera_ != null)
            {
                playerCamera_.Camera.RemCamera(effectCamera_);
                Object.Destroy(effectCamera_.gameObject);
            }
            meshes_.Clear();
            DisposeAlertLight();
        }

        public override void OnDataLoaded()
        {
            int targetCursorId = 1;
            foreach (var entry in VoxelContentMap.Voxels.Values)
            {
                if (entry.model_id == targetCursorId)
                {
                    // Every voxel whose model is 1 is rendered; each result overwrites the same
                    // cache entries, so the last one to finish wins.
                    engine_.voxelActions.RenderVoxel(entry.id, true, CacheFirstMesh);
                }
            }
        }

        void CacheFirstMesh(DataSerializable data)
        {
            MessageVoxelRendered rendered = (MessageVoxelRendered)data;
            MeshHolder mh = new MeshHolder(rendered.meshHolder);
            Mesh first = mh.GetMesh(0);
            CursorMesh cursorMesh = new CursorMesh();
            cursorMesh.mesh = mh.MakeMesh(first);
            mh.FreeMeshs();
            // Ids 0, 1 and 2 share one mesh instance.
            meshes_[0] = cursorMesh;
            meshes_[1] = cursorMesh;
            meshes_[2] = cursorMesh;
        }

        void CreateCamera()
        {
            // Depth-only clearing draws this camera over the existing image, and the culling mask
            // 1 << 19 selects layer 19 only. Parenting with worldPositionStays false places it
            // exactly at the player camera.
            effectCamera_ = PlayerCameraManager.Createcamera(new GameObject("VoxelEffectsCamera"), CameraClearFlags.Depth, 1 << 19, 7);
            effectCamera_.transform.SetParent(playerCamera_.PlayerCamera.transform, false);
            effectCamera_.enabled = true;
            playerCamera_.Camera.AddCamera(effectCamera_);
        }

        void CreaceAlertLight()
        {
            alertLightHierarchy_ = prefabsManager_.Instantiate<VoxelAlertLightHierarchy>(PrefabNames.AlertLight);
            xAngle = 0;
            yAngle = 0;
            zAngle = 0;
            
            // Each angle runs linearly from 0 to 360 and restarts forever: the x angle over 45
            // seconds, the z angle over about 45.47 and the y angle over 2.
            xTweener_ = DG.Tweening.DOTween.To(() => xAngle, r => xAngle = r, 360f, xDelay_).SetEase(DG.Tweening.Ease.Linear).SetLoops(-1);
            yTweener_ = DG.Tweening.DOTween.To(() => zAngle, r => zAngle = r, 360f, zDelay_).SetEase(DG.Tweening.Ease.Linear).SetLoops(-1);
            zTweener_ = DG.Tweening.DOTween.To(() => yAngle, r => yAngle = r, 360f, yDelay_).SetEase(DG.Tweening.Ease.Linear).SetLoops(-1);
        }
        
        void DisposeAlertLight()
        {
            xTweener_.Kill();
            yTweener_.Kill();
            zTweener_.Kill();
            Object.Destroy(alertLightHierarchy_.gameObject);
        }

        void Update()
        {
            alertLightHierarchy_.trans1.localEulerAngles = new Vector3(xAngle, 0, zAngle);
            alertLightHierarchy_.trans2.localEulerAngles = new Vector3(0, yAngle, 0);
        }

        /// <summary>
        /// Reports (null, 0) when no voxel is at the key, and makes no callback when the voxel's
        /// value has no content entry. On a cache hit the callback runs immediately; on a miss an
        /// empty entry is cached at once and the callback runs after rendering.
        /// </summary>
        public void GetMeshForVoxel(VoxelKey globalKey, Action<UnityEngine.Mesh, byte> callback)
        {
            Voxel voxel;
            if (engine_.core.GetVoxel(globalKey, out voxel))
            {
                VoxelsEntries entry;
                if (VoxelContentMap.Voxels.TryGetValue(voxel.Value, out entry))
                {
                    CursorMesh cursorMesh;
                    if (meshes_.TryGetValue(entry.model_id, out cursorMesh))
                    {
                        callback.SafeInvoke(cursorMesh.mesh, voxel.Rotation);
                    }
                    else
                    {
                        cursorMesh = new CursorMesh();
                        meshes_.Add(entry.model_id, cursorMesh);
                        // The voxel's rotation is captured here and passed through unchanged when
                        // the render finishes.
                        engine_.voxelActions.RenderVoxel(voxel.Value, true, (data) => HandleMeshRendered((MessageVoxelRendered) data, cursorMesh, voxel.Rotation, callback));
                    }
                }
            }
            else
            {
                callback.SafeInvoke(null, (byte)0);
            }
        }

        void HandleMeshRendered(MessageVoxelRendered rendered, CursorMesh cursorMesh, byte rotation, Action<UnityEngine.Mesh, byte> callback)
        {
            MeshHolder mh = new MeshHolder(rendered.meshHolder);
            Mesh first = mh.GetMesh(0);
            // Only the first submesh becomes the cursor mesh; the holder's meshes are freed after
            // MakeMesh has built the Unity mesh and the callback has run.
            cursorMesh.mesh = mh.MakeMesh(first);
            callback.SafeInvoke(cursorMesh.mesh, rotation);
            mh.FreeMeshs();
        }

        public void Hide()
        {
            targetCursor_.Hide();
        }

        public void Show(Vector3 position)
        {
            CurrentKey = new VoxelKey(position);
            targetCursor_.SetPosition(position);
        }
    }
}
