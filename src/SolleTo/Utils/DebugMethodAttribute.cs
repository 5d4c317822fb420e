/*
 * An empty marker attribute that carries no data; only its presence counts.
 */
using System;
using UnityEngine;

namespace SolleTo.Utils {
  public class DebugMethodAttribute : Attribute {
  }
}
