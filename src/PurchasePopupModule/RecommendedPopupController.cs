namespace PurchasePopupModule
{
    /// <summary>
    /// Where the recommended-offer pop-ups stand: a screen may move their container up or down, and
    /// puts it back at the default offset.
    /// </summary>
    public class RecommendedPopupController : SharedObject
    {
        public float ContainerVerticalOffset { get; private set; }

        public void SetContainerVerticalOffset(float offset)
        {
            ContainerVerticalOffset = offset;
        }

        public void SetContainerDefaultVerticalOffset()
        {
            ContainerVerticalOffset = 0f;
        }
    }
}
