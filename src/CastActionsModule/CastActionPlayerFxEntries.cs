/*
 * A content row linking a cast action to an effect shown on the player. Deserialize reads id,
 * cast_action_id and fx_id, and sets intKey from the id.
 */
using SolleTo;
using SolleTo.Content;

namespace CastActionsModule
{
    public class CastActionPlayerFxEntries : ContentItem
    {
        public int CastActionId { get; set; }

        public int FxId { get; set; }

        public int Id { get; set; }

        public override void Deserialize()
        {
            Id = TryGetInt("id");
            intKey = Id;
            CastActionId = TryGetInt("cast_action_id");
            FxId = TryGetInt("fx_id");
            base.Deserialize();
        }
    }
}
