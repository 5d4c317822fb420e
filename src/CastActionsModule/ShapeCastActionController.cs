namespace CastActionsModule
{
    /// <summary>
    /// A cast on a shape: it lasts while the player stays in place, and moving off interrupts it.
    /// </summary>
    public class ShapeCastActionController : CastActionController
    {
        public override CastTargetType TargetType
        {
            get { return CastTargetType.Shape; }
        }

        public override void BeginAction()
        {
            myPlayerModel_.MovedShiftDistance += Interrupt;
        }

        public override void Dispose()
        {
            if (myPlayerModel_ != null)
            {
                myPlayerModel_.MovedShiftDistance -= Interrupt;
            }
            base.Dispose();
        }
    }
}
