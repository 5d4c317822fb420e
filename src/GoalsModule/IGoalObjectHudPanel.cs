/*
 * HUD panel that shows one goal. Show and MoveTo take an instant flag, and Width can be set. The
 * Updated and Hided events report changes to the panel.
 */
using System;
using UnityEngine;

namespace GoalsModule
{
  public interface IGoalObjectHudPanel : IDisposable
  {
    event Action Updated;
    event Action Hided;

    int Width { get; set; }
    int Height { get; }
    float PositionY { get; }
    IGoalObject GoalObject { get; }

    void Show(IGoalObject goalObject, bool instant);
    void Hide();
    void MoveTo(int y, bool instant);

    void SetScrollView(UIScrollView scrollView);

  }
}
