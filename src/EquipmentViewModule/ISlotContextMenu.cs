/*
 * Disposable context menu for equipment slots. It is initialised with a container and a panel
 * model, and raises MissClick.
 */
using InventoryViewModule;
using System;
using UnityEngine;
using WindowsModule;

namespace EquipmentViewModule
{
	public interface ISlotContextMenu : IContextMenu, IDisposable
	{
		event Action MissClick;

		void CancelHighlight();
		void HandleMove(SlotController slot);
		void Init(GameObject container, EquipmentActionsPanelModel model);
	} 
}
