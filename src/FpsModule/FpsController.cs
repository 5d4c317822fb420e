/*
 * Shows or hides a frame-rate display based on a boolean game option registered under key 33. In
 * advanced mode, OnDataLoaded instantiates the AdvancedFPSCounter prefab and keeps it across scene
 * loads. Otherwise it reuses the FPS label from the NguiManager's full area and attaches an
 * FpsCounter to it. In both cases the display starts hidden, and Handle shows or hides it whenever
 * the option handler fires. Dispose must undo the matching branch and then unregister Handle.
 */
using System;
using GameOptionsModule;
using NguiTools;
using UnityEngine;

namespace FpsModule
{

public class FpsController : SharedObject
{

    public bool advanced = false;


    private GameObject container_ = null;



    private GameOptionsController gameOptionsController_ = null;
    

    public FpsController()
    {
    }
    
    public override void OnDataLoaded()
    {
        
        // Advanced shows a bunch more debug metrics.
        if (advanced) {
        
            GameObject counterPrefab_ = Resources.Load<GameObject>("AdvancedFPSCounter");
            GameObject go_ = UnityEngine.Object.Instantiate(counterPrefab_);
            this.container_ = go_;
            UnityEngine.Object.DontDestroyOnLoad(go_);
            
        } else {
        
            this.GetSharedObject(out this.gameOptionsController_);

            NguiManager procedureInitializer_;
            this.GetSharedObject(out procedureInitializer_);
            UILabel label_ = procedureInitializer_.FullArea.FPSDisplay;
            label_.immuneToDisable = true;
            label_.gameObject.SetActive(false);
            label_.gameObject.AddMissingComponent<FpsCounter>();
            this.container_ = label_.gameObject;
            
        }
        
        // Both branches assign container_, and it stays hidden until the option handler reports
        // true.
        container_.SetActive (false);
        
        
        // Detect if player wants to see the counter or not.
        this.GetSharedObject(out gameOptionsController_);
        gameOptionsController_.AddHandler(33, Handle);
        
        
    }
    
    private void Handle (bool value)
    {
        if (container_ != null) {
            container_.SetActive(value);
        }
    }
    
    public override void Dispose()
    {
        if (container_ != null) {
            if (advanced) {
                // The instantiated prefab is owned here, so it is destroyed; the shared NGUI label
                // is only hidden.
                UnityEngine.Object.Destroy(container_.gameObject);                
            } else {
                container_.SetActive(false);
            }
        }
        if (gameOptionsController_ != null) {
            gameOptionsController_.RemoveHandler(Handle);
        }
    }
}

}
