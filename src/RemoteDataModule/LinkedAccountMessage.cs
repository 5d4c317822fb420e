/*
 * One external account tied to the player, read from and written to the AMF fields type_id,
 * account_id and account_name.
 */
using NativeAmf;

namespace RemoteDataModule
{
	public class LinkedAccountMessage : RemoteMessage
	{
		public int typeId;
		public string accountId;
		public string accountName;

		public LinkedAccountMessage(int typeId, string accountId, string accountName)
		{
			this.typeId = typeId;
			this.accountId = accountId;
			this.accountName = accountName;
		}

		public LinkedAccountMessage()
		{
		}

		public override void Deserialize()
		{
			typeId = GetInt("type_id");
			// The message's integer id is set to the link type, not to an account-specific value.
			intId = typeId;

			accountId = GetString("account_id");
			accountName = GetString("account_name");
		}

		public override AmfPtr Serialize()
		{
			// Each call starts a new AMF object for the writes below to fill.
			source_ = AmfPlugin.CreateNew();

			WriteInt("type_id", typeId);
			WriteString("account_id", accountId);
			WriteString("account_name", accountName);

			return source_;
		}

		public override string ToString()
		{
			return string.Format(
				"LinkedAccountMessage: typeId: {0}; accountId: {1}; accountName: {2};",
				typeId, 
				accountId,
				accountName
			);
		}
	}
}
