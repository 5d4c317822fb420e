/*
 * Puts a blur backdrop behind open windows. Init fetches the shared managers, and OnDataLoaded
 * builds the backdrop, sends its click targets to the windows manager and subscribes to window
 * count changes, which Dispose undoes. OnWindowsCountChanged shows or hides the sprite-based
 * backdrop. TakeScreenshot renders the scene cameras at half resolution, blurs the result and puts
 * it on the hierarchy's texture.
 */
using System;
using UnityEngine;
using WindowBlurModule;

public class WindowBlurController : SharedObject {

    private WindowsModule.WindowsManager windowsManager_;
    private SolleTo.Infrastructure.CameraManager cameraManager_;
    private NguiTools.PrefabsManagerNGUI prefabsManager_;
    private NguiTools.NguiManager nguiManager_;
    private BlurBackHierarchy hierarchy_;

    private bool lowRam_;

    private LinearBlur linearBlur_;

    public override void Init()
    {
        GetSharedObject(out nguiManager_);
        GetSharedObject(out windowsManager_);
        GetSharedObject(out prefabsManager_);
        GetSharedObject(out cameraManager_);
    }

    public override void OnDataLoaded()
    {
        linearBlur_ = new LinearBlur();
        // Because lowRam_ is set here, the fake-blur branch in OnWindowsCountChanged runs on every
        // window count change.
        lowRam_ = true;

        prefabsManager_.Load(PrefabHolders.WindowBlurModule);
        hierarchy_ = prefabsManager_.InstantiateNGUIIn<BlurBackHierarchy>(
            PrefabNamesNGUI.BlurBack, nguiManager_.FullArea.BackPanel.gameObject);

        // Offsets of -10 and 10 push each edge 10 units outside the full area, so the backdrop
        // covers it with no gap.
        hierarchy_.blurWidget.SetAnchor(nguiManager_.FullArea.gameObject, -10, -10, 10, 10);
        hierarchy_.fakeBlurWidget.SetAnchor(nguiManager_.FullArea.gameObject, -10, -10, 10, 10);

        ButtonSet.Up(hierarchy_.blurButton, OnClick, HudSystem.ButtonSetGroup.InWindow);
        ButtonSet.Up(hierarchy_.fakeBlurbutton, OnClick, HudSystem.ButtonSetGroup.InWindow);
        ButtonSet.Up(nguiManager_.FullArea.BlackBackButton, OnClick, HudSystem.ButtonSetGroup.InWindow);

        // Called once before subscribing so the backdrop matches any windows already open at load.
        OnWindowsCountChanged();

        windowsManager_.WindowsCountChanged += OnWindowsCountChanged;
    }

    private void OnWindowsCountChanged()
    {
        if (lowRam_)
        {     
            hierarchy_.fakeBlurWidget.gameObject.SetActive(windowsManager_.AnyWindowIsOpen);
            // The sprite is hidden only when a front window exists and asks for NoBlurBack.
            hierarchy_.fakeBlurSprite.gameObject.SetActive(windowsManager_.FrontWindow == null || !windowsManager_.FrontWindow.NoBlurBack);
            if (windowsManager_.AnyWindowIsOpen)
            {
                // The collider resize waits one update, until after the widget has been activated
                // above.
                SolleTo.Infrastructure.UnityEvent.OnNextUpdate(hierarchy_.fakeBlurWidget.ResizeCollider);
            }
        }
    }

    private void OnClick()
    {
        windowsManager_.HandleClick();
    }


    private void TakeScreenshot()
    {
        if (cameraManager_.PlayerCamera == null)
        {
            return;
        }
        var blurSize = 2;
        // Halving the screen size cuts the pixels read and blurred to a quarter; for example,
        // 1920x1080 gives a 960x540 target.
        var width = Screen.width / blurSize;
        var height = Screen.height / blurSize;
        var rt = new RenderTexture(width, height, 24);
        var screenshot = new Texture2D(width, height, TextureFormat.RGB24, false);
        var allCameras = Camera.allCameras;

        Array.Sort(allCameras, (Camera x, Camera y) => x.depth.CompareTo(y.depth)); // сортируем по depth - самая нижняя - первая

        foreach (var c in allCameras)
        {
            // Disabled cameras and cameras on layers 5 and 16 are left out of the capture.
            if(c.enabled && c.gameObject.layer != 5 && c.gameObject.layer != 16)
            {
                c.targetTexture = rt;
                c.Render();
                c.targetTexture = null;
            }
        }

        RenderTexture.active = rt;

        screenshot.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        screenshot.Apply();

        cameraManager_.PlayerCamera.targetTexture = null;
        RenderTexture.active = null;

        // The render texture is freed once its pixels have been copied into screenshot.
        MonoBehaviour.Destroy(rt);

        screenshot =linearBlur_.Blur(screenshot, 15);

        hierarchy_.blurredTexture.mainTexture = screenshot;
    }

    public override void Dispose()
    {
        windowsManager_.WindowsCountChanged -= OnWindowsCountChanged;
    }
}
