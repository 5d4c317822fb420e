using NativeAmf;

namespace RemoteData
{
	/// <summary>
	/// One mob as the server (or the offline mobs) tells it: who it is, its behaviour (its place on
	/// the map), owner, health and the state its owner last sent; fields left out stay null.
	/// </summary>
	public class MobMessage : RemoteMessage
	{
		public string mobPersId;
		public int mobId;
		public int? behaviorId;
		public int mapMobId;
		public bool offline;
		public string ownerId;
		public int? health;
		public int? armor;
		public VectorMessage position;
		public VectorMessage rotation;
		public VectorMessage p;
		public VectorMessage r;
		public int? action;
		public int? a;
		public int? selectedArtikulId;
		public int? s;
		public int? immune;

		public MobMessage()
		{
		}

		public MobMessage(int mobId)
		{
			this.mobId = mobId;
		}

		/// <summary>
		/// The short key p (or r) before the long one.
		/// </summary>
		public VectorMessage ResultPosition
		{
			get { return p ?? position; }
		}

		public VectorMessage ResultRotation
		{
			get { return r ?? rotation; }
		}

		public override void Deserialize()
		{
			mobPersId = GetString("mob_pers_id");
			mobId = GetInt("mob_id", true);
			behaviorId = GetIntNullable("behavior_id");
			ownerId = GetString("owner_id", true);
			health = GetIntNullable("health");
			armor = GetIntNullable("armor");
			position = GetObject<VectorMessage>("position", true);
			rotation = GetObject<VectorMessage>("rotation", true);
			p = GetObject<VectorMessage>("p", true);
			r = GetObject<VectorMessage>("r", true);
			action = GetIntNullable("action");
			a = GetIntNullable("a");
			selectedArtikulId = GetIntNullable("selected_artikul_id");
			s = GetIntNullable("s");
			immune = GetIntNullable("immune");
		}

		public override AmfPtr Serialize()
		{
			source = AmfPlugin.CreateNew();
			WriteString("mob_pers_id", mobPersId);
			WriteInt("mob_id", mobId);
			if (behaviorId != null)
			{
				WriteInt("behavior_id", behaviorId.Value);
			}
			if (ownerId != null)
			{
				WriteString("owner_id", ownerId);
			}
			if (health != null)
			{
				WriteInt("health", health.Value);
			}
			if (position != null)
			{
				WriteObject("position", position);
			}
			if (rotation != null)
			{
				WriteObject("rotation", rotation);
			}
			return source;
		}

		public override string ToString()
		{
			return string.Format("MobMessage: mobPersId: {0}; mobId: {1}; behaviorId: {2}; ownerId: {3}; health: {4}; position: {5};",
				mobPersId, mobId, behaviorId, ownerId, health, position);
		}
	}
}
