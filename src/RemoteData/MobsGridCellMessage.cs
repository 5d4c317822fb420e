/*
 * Message for one mobs-grid cell carrying minLevel, medLevel, maxLevel, position and mobsCount.
 * Each field is written to and read from an AMF object under a key equal to its field name, with
 * position nested as a VectorMessage.
 */
using NativeAmf;

namespace RemoteData {
	public class MobsGridCellMessage : RemoteMessage {
		public int minLevel;
		public double medLevel;
		public int maxLevel;
		public VectorMessage position;
		public int mobsCount;

		#region Constructors

		public MobsGridCellMessage() {
			// Both constructors set silent, so every instance starts with it on.
			silent = true;
		}

		public MobsGridCellMessage(int minLevel, double medLevel, int maxLevel, VectorMessage position, int mobsCount) {
			this.minLevel = minLevel;
			this.medLevel = medLevel;
			this.maxLevel = maxLevel;
			this.position = position;
			this.mobsCount = mobsCount;

			silent = true;
		}

		#endregion

		public override void Deserialize() {
			minLevel = GetInt("minLevel", true);
			medLevel = GetDouble("medLevel", true);
			maxLevel = GetInt("maxLevel", true);
			position = GetObject<VectorMessage>("position", true);
			mobsCount = GetInt("mobsCount", true);
		}

		public override AmfPtr Serialize() {
			// Each call builds a new AMF object into source and returns it, replacing whatever
			// source held before.
			source = AmfPlugin.CreateNew();

			WriteInt("minLevel", minLevel);
			WriteDouble("medLevel", medLevel);
			WriteInt("maxLevel", maxLevel);
			WriteObject("position", position);
			WriteInt("mobsCount", mobsCount);

			return source;
		}

		#region System

		public override string ToString() {
			return string.Format("MobsGridCellMessage: minLevel: {0}; medLevel: {1}; maxLevel: {2}; position: {3}; mobsCount: {4};",
					minLevel, medLevel, maxLevel, position, mobsCount);
		}

		#endregion
	}
}
