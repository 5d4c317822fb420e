/*
 * Another player profile tied to an external account, with user and profile ids, name, level,
 * money, email and password mapped onto AMF fields of the same names. AccountLinkViewController
 * uses its name, level and money to fill the remote card of the profile selection window.
 */
using NativeAmf;

namespace RemoteDataModule
{
	public class LinkedPlayerMessage : RemoteMessage
	{
		public int userId;
		public string persId;
		public string name;
		public int level;
		public int money;
		public string email;
		public string passwd;

		public LinkedPlayerMessage(int userId, string persId, string name, int level, int money, string email, string passwd)
		{
			this.userId = userId;
			this.persId = persId;
			this.name = name;
			this.level = level;
			this.money = money;
			this.email = email;
			this.passwd = passwd;
		}

		public LinkedPlayerMessage()
		{
		}

		public override void Deserialize()
		{
			userId = GetInt("userId");
			// The user id also serves as the message's integer id.
			intId = userId;

			persId = GetString("persId");
			name = GetString("name");
			level = GetInt("level");
			money = GetInt("money");
			email = GetString("email");
			passwd = GetString("passwd");
		}

		public override AmfPtr Serialize()
		{
			// Each call starts a new AMF object, and every field is written, including email and
			// password.
			source_ = AmfPlugin.CreateNew();
			
			WriteInt("userId", userId);
			WriteString("persId", persId);
			WriteString("name", name);
			WriteInt("level", level);
			WriteInt("money", money);
			WriteString("email", email);
			WriteString("passwd", passwd);

			return source_;
		}

		public override string ToString()
		{
			// The password is replaced by asterisks, so the string output of the message does not
			// show it.
			return string.Format(
				"LinkedPlayerMessage: userId: {0}; persId: {1}; name: {2}; level: {3}; money: {4}; email: {5}; passwd: {6};",
				userId,
				persId,
				name,
				level,
				money,
				email,
				"***"
			);
		}
	}
}
