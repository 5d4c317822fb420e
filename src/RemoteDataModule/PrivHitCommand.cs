/*
 * Pairs a "priv_hit" command that carries only its cmd key with a PrivHitResponse that has no
 * fields.
 */
using NativeAmf;

namespace RemoteDataModule
{
    public class PrivHitCommand : RemoteCommand
    {
        public PrivHitCommand()
        {
            cmd = "priv_hit";
        }

        public override AmfPtr Serialize()
        {
            source_ = AmfPlugin.CreateNew();
            WriteString("cmd", cmd);
            return source_;
        }

        public override string ToString()
        {
            return "PrivHitCommand:";
        }
    }

    public class PrivHitResponse : RemoteMessage
    {
        public PrivHitResponse()
        {
        }

        /// <summary>
        /// Nothing to read: the response carries no keys this class uses.
        /// </summary>
        public override void Deserialize()
        {
        }

        public override AmfPtr Serialize()
        {
            // Returns a new, empty AMF object.
            source_ = AmfPlugin.CreateNew();
            return source_;
        }

        public override string ToString()
        {
            return "PrivHitResponse:";
        }
    }
}
