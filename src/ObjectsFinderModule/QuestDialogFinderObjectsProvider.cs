/*
 * Finds NPCs whose dialogues lead to quests and yields one finder object per such dialogue, each
 * priced from its quest. It hooks into the inherited mob iteration for both live mobs and map
 * content entries and sends both through the same dialogue check. That check fills a reused cache
 * list through the dialogues manager and clears it afterwards.
 */
using System;
using System.Collections.Generic;
using DialogueModule;
using MobsModule;
using PlayerModule;
using QuestsModule;
using QuestsModule.Content;
using UnityEngine;

namespace ObjectsFinderModule
{
    public class QuestDialogFinderObjectsProvider : MobFinderObjectsProvider
    {
        private readonly MyPlayer.MyPlayerModel myPlayerModel_;
        private readonly DialoguesManager dialoguesManager_;
        private readonly List<MobDialogsEntries> dialogsCache_ = new List<MobDialogsEntries>();

        public QuestDialogFinderObjectsProvider()
        {
            Shared.Get(out myPlayerModel_);
            Shared.Get(out dialoguesManager_);
        }

        public override void IterateSurround(FinderObjectArgs args, FinderObject baseObject, Action<FinderObject> iterator)
        {
            IterateMobs(args, baseObject, 0, iterator);
        }

        protected override bool TryIterateActiveMob(FinderObjectArgs args, MobEntity entity, Vector3 from, Action<FinderObject> iterator)
        {
            // Live mobs are checked through their behavior entry, so they are placed at the
            // entry's spawn position rather than where the entity stands.
            return IterateMobDialogues(entity.MobModel.BehaviorEntry, iterator);
        }

        protected override void TryIterateMapMob(FinderObjectArgs args, MobsModule.Content.MapMobBehaviorsEntries entry, Vector3 from, Action<FinderObject> iterator)
        {
            IterateMobDialogues(entry, iterator);
        }

        private bool IterateMobDialogues(MobsModule.Content.MapMobBehaviorsEntries entry, Action<FinderObject> iterator)
        {
            MobsModule.Content.MobsEntries mobEntry = entry.Mob;
            // Non-NPC mobs and mobs without dialogues yield nothing and return false.
            if (!mobEntry.IsNPC || mobEntry.MobDialogs == null || mobEntry.MobDialogs.Count == 0)
                return false;

            DialogueArgs dialogueArgs = new DialogueArgs();
            dialogueArgs.targetEntry = entry.Mob;
            // The cache is passed in as the list to fill, and it is cleared after use so the next
            // mob starts with an empty list.
            dialogueArgs.availableDialogues = dialogsCache_;
            dialogueArgs.onlyWithQuest = true;

            dialoguesManager_.TryFindValidDialogues(dialogueArgs);
            bool hasDialogs = false;
            foreach (MobDialogsEntries val in dialogueArgs.availableDialogues)
            {
                QuestsEntries quest;
                QuestsContentMap.Quests.TryGetValue(val.Dialogue.quest_id, out quest);

                // Dialogues whose quest id is missing from quest content are skipped.
                if (quest == null)
                    continue;

                FinderObject finderObject = GetFinderObject(entry, entry.SpawnPosition);
                CalcObjectCost(finderObject, quest);
                iterator.SafeInvoke(finderObject);
                hasDialogs = true;
            }

            dialogsCache_.Clear();
            return hasDialogs;
        }

        private void CalcObjectCost(FinderObject finderObject, QuestsEntries quest)
        {
            // Example: with the player at level 12 and the quest at level 15, type_id 2 gives
            // -1000 + 3 * -10 = -1030, and any other type gives -30.
            int levelDiff = Mathf.Abs(myPlayerModel_.model.experience.Level - quest.difficulty_level);
            float type = quest.type_id != 2 ? 0f : -1000f;
            float level = levelDiff * -10;
            finderObject.Cost = type + level;
        }
    }
}
