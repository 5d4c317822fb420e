/*
 * Fx service that reports the FxOnDemand type and load on demand, so FxGraphicsComponent loads its
 * item only when a matching moment arrives.
 */
using System;
using GraphicsLoaderModule;

namespace FxEngineModule
{
    public class FxOnDemandGraphicsService: FxGraphicsService
    {
        public override GraphicsItemType Type {
            get { return GraphicsItemType.FxOnDemand; }
        }

        public override bool LoadOnDemand
        {
            get { return true; }
        }
    }
}
