/*
 * Declares a void callback taking FxArgs<T>, where T is an FxPoolItem with a public parameterless
 * constructor.
 */
using FxEngineModule;

namespace FxEngineModule
{
    public delegate void FxInitializer<T>(FxArgs<T> args) where T : FxPoolItem, new(); 
}
