/*
 * Turns repeated inside and outside reports for one zone into enter, stay and exit notifications,
 * with IsActive tracking the state between calls. Inside reports come from position checks and
 * from the view's MyPlayerEntered event, which SetView wires up. Subclasses react through the
 * OnEnter, OnInside and OnExit hooks.
 */
using System;

namespace MapZonesModule
{	
	public class MapZone : IDisposable
	{
		public int type;
		
		public event Action<MapZone> Entered;
		
		public event Action Stayed;

		public event Action Exited;

		public MapZoneView View
		{
			get;
			private set;
		}
		
		public MapZone()
		{
			IsActive = false;
		}
	
		public bool IsActive
		{
			get;
			private set;
		}
		
		public void DoInsideAction()
		{
			// Only the first inside report after being outside flips IsActive and fires Entered;
			// every report, that one included, then fires Stayed and OnInside.
			if (!IsActive)
			{
				IsActive = true;
				OnEnter();
				Extensions.SafeInvoke(Entered, this);
			}
			Extensions.SafeInvoke(Stayed);
			OnInside();
		}
		public void DoExitAction()
		{
			if (IsActive)
			{
				// OnExit runs while IsActive is still true, and a report while already outside
				// does nothing.
				OnExit();
				IsActive = false;
				Extensions.SafeInvoke(Exited);
			}
		}
		public void SetView(MapZoneView mapZoneView)
		{
			// Unhooking the previous view stops it from driving this zone; it is not disposed
			// here. A null argument throws at the subscription.
			if (View != null)
			{
				View.MyPlayerEntered -= DoInsideAction;
			}
			View = mapZoneView;
			View.MyPlayerEntered += DoInsideAction;
		}
		public virtual void Dispose()
		{
			// Dispose clears the view without running OnExit or firing Exited.
			ClearView();
		}
		
		void ClearView()
		{
			if (View != null)
			{
				View.MyPlayerEntered -= DoInsideAction;
				View.Dispose();
				View = null;
			}
		}
		
		protected virtual void OnEnter()
		{
		}
		
		protected virtual void OnExit()
		{
		}
		
		protected virtual void OnInside()
		{
			
		}
	}
}
