using System.Collections.Generic;
using GraphicsLoaderModule;
using PlayerModule.MyPlayer;

namespace PlayerModule
{
    /// <summary>
    /// The players and mobs of the current location by persId, the local player among them.
    /// Each player (not a mob, which brings its own) gets the stub body through the graphics
    /// loader, another player's with its model on its colliders, and the components of its tags; a
    /// model removed, or left at the end, loses them.
    /// </summary>
    public class PlayerModelsHolder : SharedObject
    {
        /// <summary>
        /// The component tags of a player: its actions (3), body animation (5), combat (9) and
        /// thermal image (14).
        /// </summary>
        private static readonly int[] PLAYER_TAGS = { 3, 5, 9, 14 };

        public readonly DicList<string, PlayerModel> Models = new DicList<string, PlayerModel>();

        public List<PlayerModel> PlayersList
        {
            get { return Models.ValuesList; }
        }

        public override void Init()
        {
            Add(GetSharedObject<MyPlayerModel>().model);
        }

        public override void Dispose()
        {
            foreach (PlayerModel model in Models.ValuesList)
            {
                model.Dispose();
            }
            Models.Clear();
        }

        /// <summary>
        /// A remote model added, or one about to be removed.
        /// </summary>
        public event System.Action<PlayerModel> RemoteModelAdded;
        public event System.Action<PlayerModel> RemoteModelRemoved;

        /// <summary>
        /// Off: each players-update lists all the mobs around, and those it leaves out go.
        /// </summary>
        public bool directInOutLogic;

        public void AddRemoteModel(PlayerModel model)
        {
            Add(model);
            RemoteModelAdded?.Invoke(model);
        }

        public void RemoveRemoteModel(string persId)
        {
            PlayerModel model;
            if (Models.TryGetValue(persId, out model))
            {
                Models.Remove(persId);
                RemoteModelRemoved?.Invoke(model);
                model.Dispose();
            }
        }

        private void Add(PlayerModel model)
        {
            Models[model.persId] = model;
            if (!model.IsMob)
            {
                model.graphics.name = model.nickname;
                model.graphics.AddItem(GraphicsItemType.Stub).Load(0);
                model.graphics.Instance.transform.position = model.Position;
                model.visual.Transform = model.graphics.Instance.transform;
                model.components = new TaggedComponentsModule.ComponentsHolder(model, PLAYER_TAGS);
                if (!model.IsMyPlayer && model.graphics.BodyModel.Instance != null)
                {
                    // Another player's body is a target.
                    PlayerModelHolder.MarkTargets(model.graphics.BodyModel.Instance, model);
                }
            }
        }
    }
}
