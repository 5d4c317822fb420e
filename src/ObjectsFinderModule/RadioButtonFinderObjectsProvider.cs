/*
 * Offers a single radio-button node when the target is an NPC mob that has an active
 * quest-completion dialogue. The node is created once and reused, its cost is set again on each
 * call, and it has no neighbours of its own.
 */
using System;
using DialogueModule;
using MobsModule;
using MobsModule.Content;

namespace ObjectsFinderModule
{
    public class RadioButtonFinderObjectsProvider : BaseFinderObjectsProvider
    {
        private readonly IDialoguesQuestsBridge dialoguesQuestsBridge_;
        private readonly FinderObject radioButtonFinderObject_;

        public RadioButtonFinderObjectsProvider()
        {
            Shared.Get(out dialoguesQuestsBridge_);

            var finderObject = new FinderObject();
            finderObject.ObjectType = ObjectsFinderConstants.FinderObjectType.RadioButton;
            finderObject.CanGoalObject = true;
            finderObject.ObjectsProvider = this;
            finderObject.Hidden = false;
            radioButtonFinderObject_ = finderObject;
        }

        public FinderObject GetNearestNode(FinderObjectArgs args)
        {
            // Returns null unless args names a mob type, the mob id is in mob content as an NPC,
            // and the dialogue bridge reports an active quest-complete dialogue for it.
            if (args.type != ObjectsFinderConstants.FinderObjectType.Mob)
                return null;

            MobsEntries entry;
            if (!MobsContentMap.Mobs.TryGetValue(args.id, out entry) || !entry.IsNPC)
                return null;

            if (!dialoguesQuestsBridge_.HasActiveQuestCompleteDialogue(args.id, true))
                return null;

            radioButtonFinderObject_.Cost = -100000f;
            return radioButtonFinderObject_;
        }

        public override void IterateSurround(FinderObjectArgs args, FinderObject baseObject, Action<FinderObject> iterator) { }
    }
}
