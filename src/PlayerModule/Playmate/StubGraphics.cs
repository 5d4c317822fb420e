/*
 * Placeholder body service that loads no file. It builds a hidden GameObject holding a unit cube
 * raised by half its height, so the cube's base sits on the parent's origin. That template is
 * created once and passed to every load task.
 */
using GraphicsLoaderModule;
using JetBrains.Annotations;
using PlayerModule.Infrastructure;
using UnityEngine;

namespace PlayerModule.Playmate
{
    [UsedImplicitly]
    public class StubGraphics : GraphicsService
    {
        private GameObject prefab_;

        public override bool IsBody => true;
        
        public override GraphicsItemType Type => GraphicsItemType.Stub;

        public GameObject CreatePrefab()
        {
            var result = new GameObject("CubeBody");
            var cube = GameObject.CreatePrimitive(PrimitiveType.Cube);
            cube.transform.SetParent(result.transform, false);
            cube.transform.localPosition = Vector3.up * 0.5f;
            // The template is left inactive so the template object itself never shows.
            result.SetActive(false);
            return result;
        }

        public override LoadGraphicsItemTask GetTask(GraphicsItemController item, int id)
        {
            // Created on the first request and reused, so every stub item is instantiated from the
            // same template.
            if (prefab_ == null)
            {
                prefab_ = CreatePrefab();
            }

            return new InstantiatePrefabGraphicsTask(item, prefab_);
        }
        
        /// <summary>
        /// Always succeeds with a fixed name, because GetTask never loads a file.
        /// </summary>
        public override bool TryGetFileName(int id, out string fileName)
        {
            fileName = "StubGraphicsCubeBody";
            return true;
        }
    }
}
