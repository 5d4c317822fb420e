/*
 * Owns the NGUI panel that holds the nameplate views, and a pool of those views. Init creates a
 * container under the NGUI manager's FullArea and adds the panel. Only then does it fill the pool
 * with five views, because each view's constructor instantiates its prefab into this panel.
 * OnDataLoaded gives any player display entry with an empty fight or calm colour a red or white
 * default. Dispose releases the pool before destroying the panel's object.
 */
using SolleTo.Infrastructure;
using GuiElementsModule;
using NguiTools;
using PlayerModule;
using UnityEngine;
using System;

namespace PlayerNicknameGuiModule
{
    public class PlayerNicknamesManager : SharedObject
    {
        public PlayerNicknamesManager()
        {
        }

        public ObjectPool<PlayerNicknameView> Pool { get; private set; }
        public UIPanel Panel { get; private set; }

        public override void Init()
        {
            NguiTools.NguiManager mgr;
            Shared.Get(out mgr);

            var cont = new GameObject("PlayerNicknamesContainer");
            cont.transform.SetParent(mgr.FullArea.transform);
            cont.transform.localScale = Vector3.one;
            Panel = cont.AddComponent<UIPanel>();

            Pool = new ObjectPool<PlayerNicknameView>(null);
            for (var i = 0; i < 5; i++)
            {
                Pool.Release(new PlayerNicknameView());
            }
        }

        public override void OnDataLoaded()
        {
            foreach (var display in PlayerContentMap.PlayerDisplay.Values)
            {
                if (string.IsNullOrEmpty(display.FightColor))
                {
                    display.FightColor = ColorScheme.RED;
                }

                if (string.IsNullOrEmpty(display.CalmColor))
                {
                    display.CalmColor = ColorScheme.WHITE;
                }
            }
        }

        public override void Dispose()
        {
            if (null != Pool)
            {
                Pool.Dispose();
            }

            if (null != Panel)
            {
                UnityEngine.Object.Destroy(Panel.gameObject);
            }
        }
    }
}
