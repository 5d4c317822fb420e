/*
 * Holds the player's level, accumulated experience and current experience as read from an AMF
 * payload, and raises events when they are refreshed. Sync looks up the player/exp_level node and
 * reads level, exp_acc and exp through the base-class helpers. It then raises Synchronized whether
 * or not that node was found. LevelUp lets callers set level and exp locally, leaving ExpAcc as it
 * was and raising only LevelSynchronized.
 */
using NativeAmf;
using System;

namespace ExperienceModule
{
    public class ExpLevelSyncModel : SyncModel
    {
        private int exp_ = 0;

        private int expAcc_ = 0;

        private int level_ = 0;

        public event Action ExpAccSynchronized;

        public event Action LevelSynchronized;

        public event Action Synchronized;

        public int Exp
        {
            get
            {
                return exp_;
            }
        }

        public int ExpAcc
        {
            get
            {
                return expAcc_;
            }
        }

        public int Level
        {
            get
            {
                return level_;
            }
        }

        public void LevelUp(int level, int exp)
        {
            exp_ = exp;
            level_ = level;
            Extensions.SafeInvoke(this.LevelSynchronized);
        }

        public override void Dispose()
        {
            this.LevelSynchronized = null;
            this.ExpAccSynchronized = null;
            this.Synchronized = null;
        }

        public override void Sync(AmfPtr data, bool silent)
        {
            if (TryGetNode(data, out source, "player", "exp_level"))
            {
                TryGetInt("level", out level_, this.LevelSynchronized);
                TryGetInt("exp_acc", out expAcc_, this.ExpAccSynchronized);
                // exp is passed null, so it has no event of its own. Subscribers see it change
                // through Synchronized, or through LevelSynchronized after LevelUp.
                TryGetInt("exp", out exp_, null);
                if (!silent)
                {
                    Log.Online(ToString());
                }
            }
            // This runs outside the node check, so listeners hear of every Sync call, even one
            // whose payload had no exp_level data.
            Extensions.SafeInvoke(this.Synchronized);
        }

        public override string ToString()
        {
            return string.Format("ExpLevelSyncModel: Level: {0}; ExpAcc: {1}; Exp: {2};", Level, ExpAcc, Exp);
        }
    }
}
