/*
 * Body view for mob players. SetModel must come before Init. Init builds the graphics items (mob
 * body, body animation, usable item), sets height, field of view and look-at, and follows
 * visibility changes. Load requests the body by mob id and the selected item. When graphics finish
 * loading, ReportUpdated scales the instance by mob size and raises Updated.
 */
using System;
using GraphicsLoaderModule;
using MobsModule.Content;
using PlayerModule;
using PlayerModule.Playmate;

namespace MobsModule
{
    public class SkinMobBodyView : IBodyView
    {
		public event Action Updated;
		
	    public bool supportsItem
	    {
		    get { return false; }
	    }
	
	    public GraphicsAnimatorBundle graphics { get; private set; }
	
	    public bool supportsSkin
	    {
		    get { return false; }
	    }
	
	    public int Type { get; set; }
	
		PlayerModel model_;
		MobModel mob_;
	
		public void Dispose()
	    {
			Updated = null;
			model_.visibility.VisibleChanged -= SetVisible;
	    }
	    
	    public void Init()
	    {
	    	mob_ = (MobModel)model_.mob;
	    	graphics = model_.graphics;
			graphics.name = String.Format("Mob {0} ({1})", model_.nickname, model_.persId);
			graphics.Loaded += ReportUpdated;
		    GraphicsItemController body = graphics.AddItem(GraphicsItemType.BodyMobModel);
		    GraphicsItemController animation = graphics.AddItem(GraphicsItemType.AnimationMobBody);
		    graphics.AddItem(GraphicsItemType.UsableArtikulModel);
		    // The animation item is driven by, and targets, the body model.
		    animation.SetAnimationMaster(body.Model);
		    animation.Model.AddAnimationTarget(body.Model);
			
		    graphics.BodyModel.height = mob_.Entries.height;
		    if(mob_.Entries.IsStationary)
		    {
			    // Stationary mobs get a field of view of (90, 360, 0).
			    model_.visual.fieldOfView = new UnityEngine.Vector3(90, 360, 0);
		    }

	    	MobModelsEntries modelEntry;
		    if(MobsContentMap.MobModels.TryGetValue(mob_.Entries.model_id, out modelEntry))
		    {
			    // Look-at toward a position is on only when the mob model's head_twist is
			    // positive.
			    model_.visual.procedureLookAtPosition = modelEntry.head_twist > 0;
		    }

			model_.visibility.VisibleChanged += SetVisible;
			SetVisible();
	    }
		
		public void DisposeLogic()
		{
		}
	
	    public void Load()
	    {
		    graphics.Load(GraphicsItemType.BodyMobModel, mob_.id);
			graphics.Load(GraphicsItemType.UsableArtikulModel, model_.SelectedArtikul);
	    }

	    public void SetModel(PlayerModel model)
	    {
	    	model_ = model;
	    }

	    public void SetVisible()
	    {
		    if (model_.graphics != null)
		    {
			    model_.graphics.SetVisible(model_.visibility.Visible);
		    }
	    }
	    
	    private void ReportUpdated()
	    {
		    // Does nothing until a graphics instance exists.
		    if(model_.graphics == null || model_.graphics.Instance == null)
                return;
		    // A size of zero or less counts as 1. Example: height 2 and size 0.5 give anchor
		    // height 4 and scale 0.5 on every axis.
		    float mobSize = mob_.Entries.size <= 0 ? 1f : mob_.Entries.size;
		    model_.visual.NicknameAnchorHeight = (graphics.BodyModel.height/mobSize);
		    model_.visual.GameObject = model_.graphics.Instance;
            model_.graphics.Instance.transform.localScale = new UnityEngine.Vector3(mobSize, mobSize, mobSize);
		    Updated.SafeInvoke();
	    }
    }
}
