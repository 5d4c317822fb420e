/*
 * Shared object that registers HUD items under integer type ids and switches their state at
 * several levels, from lowest to ultra high. It exposes the selected type, reports state by HUD id
 * and raises Changed.
 */
namespace HudSystem
{
    using System;
    using UnityEngine;

    public interface IHudStateSwitcher : ISharedObject
	{
		event Action Changed;

		int SelectedType { get; }

		bool GetState (int hudId);
		/// <summary>
		/// All three Register overloads take a params array, so callers can pass any number of
		/// items of one kind for a type id.
		/// </summary>
		void Register (int type, params HudStateItem[] obj);
		void Register (int type, params Behaviour[] obj);
		void Register (int type, params GameObject[] obj);
		void SwitchLowest (int type);
		void SwitchLow (int type);
		void SwitchNormal (int type);
		void SwitchHigh (int type);
		void SwitchHighest (int type);
		/// <summary>
		/// SwitchSuperHigh and SwitchUltraHigh take a layer argument, while the other switches take
		/// a type.
		/// </summary>
		void SwitchSuperHigh (int layer);
		void SwitchUltraHigh (int layer);
	}
}
