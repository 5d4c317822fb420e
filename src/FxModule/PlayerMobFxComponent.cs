/*
 * Sets up the effect items that a mob-backed player body can play. Init runs the base setup and
 * then AddBodyFx. That method loads every effect in the mob's content entry, skipping
 * attack-collision ones, and keeps each item in fxItems_. Skinned players then get default hurt
 * and death effects, but only for the moments the mob's list leaves out.
 */
using GraphicsLoaderModule;
using MobsModule;
using MobsModule.Content;
using PlayerModule;
using PlayerModule.Arrays;

namespace FxModule
{
    public class PlayerMobFxComponent : PlayerFxComponentBase
    {
        public override void Init()
        {
            base.Init();
            AddBodyFx();
        }

        private void AddBodyFx()
        {
            // The `as` cast gives null when playerModel.mob is not a MobModel. The loop is then
            // skipped, so both flags stay false.
            MobModel mobModel = playerModel.mob as MobsModule.MobModel;
            bool hasHurt = false;
            bool hasDeath = false;
            if(mobModel != null)
            {
                int hurtFxMoment = FxMoments.NameToId("mobDamaged");
                int deathFxMoment = FxMoments.NameToId("mobDeath");
                int attackFxMoment = FxMoments.NameToId("attackCollision");
                foreach(FxEntries entries in mobModel.Entries.MobFxs)
                {
                    // Attack-collision entries are not loaded here.
                    // NetworkMobsPlayersManager.SpawnMob stores that entry on
                    // playerModel.attackCollisionFx instead.
                    if(entries.moment_id == attackFxMoment)
                        continue;
                    if(entries.moment_id == hurtFxMoment)
                        hasHurt = true;
                    if(entries.moment_id == deathFxMoment)
                        hasDeath = true;
                    GraphicsAnimatorItemController fxItem = graphics_.AddItem(GraphicsItemType.Fx);
                    fxItem.Load(entries.id, false);
                    fxItems_.Add(fxItem);
                }
            }

            // The flags are inverted so defaults fill only the gaps. Example: the mob lists
            // mobDamaged but not mobDeath, so AddDefaultHurtFx(false, true) adds only the death
            // effect.
            if(playerModel.SkinId > 0)
            {
                AddDefaultHurtFx(hasHurt == false, hasDeath == false);
            }
        }

        /// <summary>
        /// Each requested effect uses the male or female variant, chosen by playerModel.Female.
        /// </summary>
        private void AddDefaultHurtFx(bool hurt, bool death)
        {
            if(hurt)
            {
                GraphicsAnimatorItemController fxItem = graphics_.AddItem(GraphicsItemType.Fx);
                fxItem.Load(playerModel.Female == false ? PlayerContentMap.PlayerEntity.defaultHurtFx : PlayerContentMap.PlayerEntity.defaultHurtFxFemale, false);
                fxItems_.Add(fxItem);
            }
            if(death)
            {
                GraphicsAnimatorItemController fxItem = graphics_.AddItem(GraphicsItemType.Fx);
                fxItem.Load(playerModel.Female == false ? PlayerContentMap.PlayerEntity.defaultDeathFx : PlayerContentMap.PlayerEntity.defaultDeathFxFemale, false);
                fxItems_.Add(fxItem);
            }
        }
    }
}
