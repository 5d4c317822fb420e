/*
 * Marked Serializable so its single public string field can be serialized with the object.
 */
using System;

[Serializable]
public class PlayerSupportId
{
  public String supportId;
}
