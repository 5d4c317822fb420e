using System;
using System.Globalization;
using MapsModule;
using SolleTo.Infrastructure.FileSystem;
using UnityEngine;

namespace CraftyVoxelEngine
{
    /// <summary>
    /// Gives the engine its materials and loads maps into it. A map file is text, one command a
    /// line: "size X Y Z" sets the world's size in chunks and empties it, "fill X1 Y1 Z1 X2 Y2 Z2 ID
    /// [ROTATION]" puts a voxel in every cell of the box between the two corners, both included;
    /// "#" starts a comment.
    /// </summary>
    public class VoxelLoader : SharedObject
    {
        public event Action MaterialAttributesChanged;

        private VoxelEngine engine_;
        private VoxelEngineModel model_;
        private FilesManager filesManager_;

        /// <summary>
        /// The atlas art is not shipped: both materials draw a blank texture.
        /// </summary>
        public override void Init()
        {
            GetSharedObject(out engine_);
            GetSharedObject(out model_);
            GetSharedObject(out filesManager_);
            model_.solidMaterial = CreateMaterial("Solid");
            model_.transMaterial = CreateMaterial("Cutout");
            MaterialAttributesChanged.SafeInvoke();
        }

        private static Material CreateMaterial(string name)
        {
            var material = new Material(Shader.Find("CraftyVoxelEngine/" + name));
            material.name = name;
            material.mainTexture = new Texture2D(1, 1);
            return material;
        }

        /// <summary>
        /// Loads the map's file into the engine and raises ChunkChanged for each chunk of the world;
        /// the file's holder, or null when the map has no file.
        /// </summary>
        public FileHolder LoadMap(MapsEntries map)
        {
            var holder = filesManager_.AddLoadTask(map.GetFullMapPath(), FileType.Text);
            if (holder == null)
            {
                Exc.Report(ExcMap.CONTENT_MISSING_DATA, "Missing map file", map.id, map.GetFullMapPath());
                return null;
            }
            foreach (var line in holder.loadedText.Split('\n'))
            {
                var words = line.Split('#')[0].Split((char[]) null, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 4 && words[0] == "size")
                {
                    engine_.manager.Load(new VoxelKey(Read(words, 1), Read(words, 2), Read(words, 3)));
                }
                else if (words.Length >= 8 && words[0] == "fill")
                {
                    var voxel = new ShortVoxel { value = (ushort) Read(words, 7), rotation = (ushort) (words.Length > 8 ? Read(words, 8) : 0) };
                    Fill(new VoxelKey(Read(words, 1), Read(words, 2), Read(words, 3)), new VoxelKey(Read(words, 4), Read(words, 5), Read(words, 6)), voxel);
                }
            }
            var size = engine_.manager.sizeOfWorldInChunks;
            for (int x = 0; x < size.x; x++)
            {
                for (int y = 0; y < size.y; y++)
                {
                    for (int z = 0; z < size.z; z++)
                    {
                        engine_.voxelEvents.InvokeChunkChanged(new VoxelKey(x, y, z));
                    }
                }
            }
            Log.Info("Map {0} loaded: {1} chunks", map.id, size);
            return holder;
        }

        private static int Read(string[] words, int index)
        {
            return int.Parse(words[index], CultureInfo.InvariantCulture);
        }

        private void Fill(VoxelKey from, VoxelKey to, ShortVoxel voxel)
        {
            for (int x = from.x; x <= to.x; x++)
            {
                for (int y = from.y; y <= to.y; y++)
                {
                    for (int z = from.z; z <= to.z; z++)
                    {
                        engine_.manager.SetMapVoxel(new VoxelKey(x, y, z), voxel);
                    }
                }
            }
        }
    }
}
