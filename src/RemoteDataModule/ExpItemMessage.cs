/*
 * Pairs a character id with an amount of experience. It is read as the elements of
 * DeathMessage.expData and on its own as the "exp_item" event, and both keys are required on read
 * and always written.
 */
using NativeAmf;

namespace RemoteDataModule
{
    public class ExpItemMessage : RemoteMessage
    {
        public string persId;
        public int exp;

        public ExpItemMessage(string persId, int exp)
        {
            this.persId = persId;
            this.exp = exp;
        }

        public ExpItemMessage()
        {
        }

        public override void Deserialize()
        {
            persId = GetString("pers_id", false);
            exp = GetInt("exp", false);
        }

        public override AmfPtr Serialize()
        {
            source_ = AmfPlugin.CreateNew();

            WriteString("pers_id", persId);
            WriteInt("exp", exp);

            return source_;
        }

        public override string ToString()
        {
            return $"ExpItemMessage: persId: {persId}; exp: {exp};";
        }
    }
}
