/*
 * Callback that prepares effect arguments for a pooled item type that has a parameterless
 * constructor.
 */
namespace FxModule
{
  public delegate void FxInitializer<T>(FxArgs<T> args) where T : FxPoolItem, new();
}
