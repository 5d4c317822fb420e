using System;
using System.Collections.Generic;
using UnityEngine;

public class ButtonSet
{
    /// <summary>
    /// Static, so handlers stay subscribed across screens until they are removed.
    /// </summary>
    private static Action executed;

    /// <summary>
    /// Runs every Executed subscriber. Does nothing when none are attached.
    /// </summary>
    public static void ReportExecuted()
    {
        if (executed != null) executed();
    }

    public static event Action Executed
    {
        add { executed += value; }
        remove { executed -= value; }
    }

    /// <summary>
    /// Paint the <see cref="HudSystem.ButtonSetData"/> widget 
    /// </summary>
    public static void Up(UIWidget widget, HudSystem.ButtonSetGroup group)
    {
        // Only the constructor's effect counts; the instance is dropped.
        new HudSystem.ButtonSetData(widget, group);
    }

    /// <summary>
    /// Up the <see cref="HudSystem.ButtonSetData"/> button component
    /// </summary>
    /// <returns>ButtonSetData which was Up</returns>
    public static HudSystem.ButtonSetData Up(UIButton button, Action action, HudSystem.ButtonSetGroup group)
    {
        var hd = new HudSystem.ButtonSetData(button, action, group);

        // Для кнопок этого класса нужно задать цвет disabled из defaultColor
        button.disabledColor = button.defaultColor;

        // Set replaces any click delegates already on the button, so only hd.Handle runs on click.
        EventDelegate.Set(button.onClick, hd.Handle);
        return hd;
    }

    /// <summary>
    /// Up for a button of no particular group.
    /// </summary>
    public static HudSystem.ButtonSetData Up(UIButton button, Action action)
    {
        return Up(button, action, HudSystem.ButtonSetGroup.Undefined);
    }

    private static Dictionary<HudSystem.ButtonSetGroup, bool> Init()
    {
        var tmp = new Dictionary<HudSystem.ButtonSetGroup, bool>();
        tmp.Add(HudSystem.ButtonSetGroup.Undefined, true);
        tmp.Add(HudSystem.ButtonSetGroup.Slots, true);
        tmp.Add(HudSystem.ButtonSetGroup.Hud, true);
        tmp.Add(HudSystem.ButtonSetGroup.InWindow, true);
        tmp.Add(HudSystem.ButtonSetGroup.PlayerInfo, true);
        return tmp;
    }

}
