using System;
using MobsModule.Behaviour;
using MobsModule.Content;
using PlayerModule;
using SolleTo.Infrastructure;

namespace MobsModule
{
	/// <summary>
	/// A mob on the location: its stats, equipment, weapon and behaviours from its entries, and its
	/// body, which follows the model each frame; viewMode marks one only shown (no behaviour runs).
	/// </summary>
	public class MobEntity : MobObserver, IDisposable
	{
		protected readonly bool viewMode_;
		private readonly SkinMobBodyView bodyView_ = new SkinMobBodyView();
		private readonly UnityEvent unityEvent_;

		public MobEntity(PlayerModel model, bool viewMode = false) : base(model)
		{
			viewMode_ = viewMode;
			InitStats();
			InitEquipment();
			InitWeapons();
			// The weapon chosen from its entries is what the mob holds.
			model.SelectedArtikul = mob_.SelectedWeapon;
			if (!viewMode)
			{
				InitBehaviors();
			}
			model.visual.bodyView = bodyView_;
			bodyView_.SetModel(model);
			bodyView_.Updated += HandleBodyUpdated;
			bodyView_.Init();
			model.visual.Transform = model.graphics.Instance.transform;
			bodyView_.Load();
			UpdateSelfPosition();
			Shared.Get(out unityEvent_, model.SharedContext);
			unityEvent_.Subscribe(UnityEventType.Update, Update);
		}

		public MobsEntries MobEntries
		{
			get { return mob_.Entries; }
		}

		public BehaviorController BehaviorController { get; protected set; }

		protected virtual void InitStats()
		{
		}

		protected virtual void InitEquipment()
		{
		}

		protected virtual void InitWeapons()
		{
		}

		protected virtual void InitBehaviors()
		{
		}

		/// <summary>
		/// Puts the body where the model stands, facing its way.
		/// </summary>
		public virtual void UpdateSelfPosition()
		{
			if (model_.graphics.Instance != null)
			{
				model_.graphics.Instance.transform.position = model_.Position;
				model_.graphics.Instance.transform.eulerAngles = model_.Rotation;
			}
		}

		public void Dispose()
		{
			unityEvent_.Unsubscribe(UnityEventType.Update, Update);
			bodyView_.Dispose();
		}

		private void Update()
		{
			if (!viewMode_ && BehaviorController != null)
			{
				BehaviorController.Update();
			}
			UpdateSelfPosition();
		}

		/// <summary>
		/// The loaded body is a target: it carries its model, on the characters' layer.
		/// </summary>
		private void HandleBodyUpdated()
		{
			PlayerModelHolder.MarkTargets(model_.graphics.Instance, model_);
		}
	}
}
