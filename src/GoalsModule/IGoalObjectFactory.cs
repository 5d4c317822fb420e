/*
 * Creates goal objects by id and HUD panels inside a container.
 */
using UnityEngine;

namespace GoalsModule
{
  public interface IGoalObjectFactory
  {
    IGoalObject CreateGoalObject(int objectId);
    IGoalObjectHudPanel CreateHudPanel(GameObject container);
  }
}
