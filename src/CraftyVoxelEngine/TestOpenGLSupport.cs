/*
 * Decides whether native voxel rendering works and remembers the answer between runs. Start loads
 * the persisted result; if the test already ran, it applies that result and completes at once.
 * Otherwise it puts a temporary orthographic camera into the native renderer, turns on the test
 * quad and waits for that camera's post-render. There it reads one pixel, compares it with a
 * marker colour, and saves the outcome and applies it to the model. It then restores the
 * renderer's camera and quad before calling Complete.
 */
using SolleTo.Infrastructure;
using System;
using UnityEngine;

namespace CraftyVoxelEngine
{
    /// <summary>
    /// Persisted by PersistanceManager: done records that the test has run, and enabled holds the
    /// real pixel result without the developer override.
    /// </summary>
    [Serializable]
    public class OpenGLTestResult
    {
        public bool done;

        public bool enabled;
    }

    internal class TestOpenGLSupport : AsynchronousTask
    {
        private static readonly Color32 marker = new Color32(0, 8, 0, byte.MaxValue);

        private UnityEvent unityEvent_;

        private NativeVoxelRenderer nativeRenderer_;

        private VoxelEngineModel model_;

        private OpenGLTestResult testResult_;

        private Camera testCamera_;

        private Camera storeCamera_;

        public TestOpenGLSupport()
        {
        }

        public override void Start()
        {
            PersistanceManager.Get(out testResult_);
            Shared.Get(out unityEvent_, Priority.High);
            Shared.Get(out nativeRenderer_);
            Shared.Get(out model_);
            if (testResult_.done)
            {
                // The developer setting can force native rendering on without changing the stored
                // result.
                model_.EnableNativeRendering = (testResult_.enabled || VoxelsDeveloperSettings.alwaysSuccessOpenGLTest);
                Complete();
                return;
            }
            CreateRenderCamera();
            Log.Info("TEST: Start OpenGL test");
            Camera.onPostRender += OnPostRenderHandler;
        }

        private void OnPostRenderHandler(Camera camera)
        {
            // Every camera raises onPostRender, but only the test camera's frame contains the quad
            // to sample.
            if (camera != testCamera_)
            {
                return;
            }
            // The handler unsubscribes before reading, so the pixel test runs only once.
            Camera.onPostRender -= OnPostRenderHandler;
            TestRender();
            if (VoxelsDeveloperSettings.hideSplashForOpenGLTest)
            {
                // With this setting the temporary camera stays active until a touch or left click,
                // which Update detects.
                unityEvent_.Subscribe(Update);
            }
            else
            {
                CompleteTesting();
            }
        }

        private void Update()
        {
            if (Input.touchCount > 0 || Input.GetMouseButtonDown(0))
            {
                CompleteTesting();
            }
        }

        private void CompleteTesting()
        {
            // The original main camera is put back before Complete, so later rendering uses it
            // again.
            DestroyRenderCamera();
            unityEvent_.Unsubscribe(Update);
            Complete();
        }

        private void CreateRenderCamera()
        {
            GameObject gameObject = new GameObject("OpenGL test camera");
            testCamera_ = gameObject.AddComponent<Camera>();
            testCamera_.clearFlags = CameraClearFlags.Nothing;
            testCamera_.backgroundColor = Color.black;
            testCamera_.cullingMask = 257;
            testCamera_.depth = 1000f;
            testCamera_.orthographic = true;
            testCamera_.orthographicSize = 0.1f;
            testCamera_.transform.position = new Vector3(0f, 1.0995f, 0f);
            // The previous main camera is kept so that DestroyRenderCamera can restore it.
            storeCamera_ = nativeRenderer_.mainCamera;
            nativeRenderer_.mainCamera = testCamera_;
            testCamera_.enabled = true;
            NativeVoxelRenderer.SetDrawTestQuad(true);
        }

        private void DestroyRenderCamera()
        {
            NativeVoxelRenderer.SetDrawTestQuad(false);
            nativeRenderer_.mainCamera = storeCamera_;
            if (testCamera_ != null)
            {
                UnityEngine.Object.Destroy((testCamera_).gameObject);
            }
        }

        private void TestRender()
        {
            Texture2D texture2D = new Texture2D(1, 1, TextureFormat.RGBA32, false);
            RenderTexture.active = null;
            Rect source = new Rect(0f, 0f, 1f, 1f);
            // RenderTexture.active is null, so ReadPixels copies the bottom-left pixel of the
            // screen buffer into the 1x1 texture.
            texture2D.ReadPixels(source, 0, 0);
            texture2D.Apply();
            RenderTexture.active = null;
            Color32[] pixels = texture2D.GetPixels32();
            Color32 color = pixels[0];
            // Alpha is ignored, and red, green and blue must each equal the marker exactly.
            bool colorMatches = marker.r == color.r && marker.g == color.g && marker.b == color.b;
            model_.EnableNativeRendering = (colorMatches || VoxelsDeveloperSettings.alwaysSuccessOpenGLTest);
            testResult_.done = true;
            testResult_.enabled = colorMatches;
            PersistanceManager.Save(testResult_);
            Log.Info($"TEST: OpenGL color test {color} == {marker}");
            Log.Info($"TEST: OpenGL is {(colorMatches ? "enabled!" : "not enabled :(")}");
            Log.Info($"TEST: Using {(colorMatches ? "native mesh" : "unity mesh")}");
        }
    }
}
