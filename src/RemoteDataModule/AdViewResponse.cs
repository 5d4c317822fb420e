/*
 * Maps a reply holding only a fuel object to and from AMF; Serialize starts a new AMF object each
 * call.
 */
using NativeAmf;
using SolleTo.Utils;

/// <summary>
/// Scripts_Full\Game\Remote\User_output\AdViewResponse.cs
/// </summary>
namespace RemoteDataModule
{
    public class AdViewResponse : RemoteMessage
    {
        public FuelMessage fuel;

        public override void Deserialize()
        {
            fuel = GetObject<FuelMessage>("fuel");
        }

        public override AmfPtr Serialize()
        {
            source_ = NativeAmf.AmfPlugin.CreateNew();
            if (fuel != null)
            {
                // Leaving the key out keeps a null fuel distinct from a written object.
                WriteObject("fuel", fuel);
            }

            return source_;
        }

        public override string ToString()
        {
            return string.Format("AdViewResponse: fuel: {0};", fuel);
        }
    }
}
