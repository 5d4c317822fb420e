/*
 * AMF message carrying a player's health, armour, position, rotation, start time and an optional
 * array of consumable resources, with deserialisation, serialisation and a log string.
 */
using NativeAmf;
using RemoteData;
using SolleTo.Utils;

namespace RemoteDataModule
{
	public class ReadyMessage : RemoteMessage
	{
		public int health;
		public int armor;
		public VectorMessage position;
		public VectorMessage rotation;
		public double started;
		public ConsumableResourceMessage[] consumableResources;

		/// <summary>
		/// This constructor leaves consumableResources null, so Serialize omits that key unless the
		/// array is assigned afterwards.
		/// </summary>
		public ReadyMessage(int health, int armor, VectorMessage position, VectorMessage rotation, double started)
		{
			this.health = health;
			this.armor = armor;
			this.position = position;
			this.rotation = rotation;
			this.started = started;
		}

		public ReadyMessage()
		{
		}

		public override void Deserialize()
		{
			health = GetInt("health", false);
			armor = GetInt("armor", false);
			position = GetObject<VectorMessage>("position", false);
			rotation = GetObject<VectorMessage>("rotation", false);
			started = GetDouble("started", false);
			// Only consumable_resources is read with the true flag, and Serialize writes it only
			// when it is not null.
			consumableResources = GetObjectArray<ConsumableResourceMessage>("consumable_resources", true);
		}

		public override AmfPtr Serialize()
		{
			// Each call creates a new AMF object and stores it in source_ before the fields are
			// written into it.
			source_ = AmfPlugin.CreateNew();
			WriteInt("health", health);
			WriteInt("armor", armor);
			WriteObject<VectorMessage>("position", position);
			WriteObject<VectorMessage>("rotation", rotation);
			WriteDouble("started", started);
			if (consumableResources != null)
			{
				WriteObjectArray<ConsumableResourceMessage>("consumable_resources", consumableResources);
			}
			return source_;
		}

		public override string ToString()
		{
			return string.Format("ReadyMessage: health: {0}; armor: {1}; position: {2}; rotation: {3}; started: {4};\n consumableResources: {5}",
				health, armor, position, rotation, started, ArrayUtils.ArrayToString(consumableResources, "\n\t"));
		}
	}
}
