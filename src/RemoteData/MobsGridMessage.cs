/*
 * Wraps an array of cell messages for the mobs grid, written to and read from an AMF object under
 * the single key "cells". ToString prints only the type label, not the cells.
 */
using NativeAmf;

namespace RemoteData {
	public class MobsGridMessage : RemoteMessage {
		public MobsGridCellMessage[] cells;

		#region Constructors

		public MobsGridMessage() {
			silent = true;
		}

		public MobsGridMessage(MobsGridCellMessage[] cells) {
			this.cells = cells;

			silent = true;
		}

		#endregion

		public override void Deserialize() {
			cells = GetObjectArray<MobsGridCellMessage>("cells", true);
		}

		public override AmfPtr Serialize() {
			source = AmfPlugin.CreateNew();

			WriteObjectArray<MobsGridCellMessage>("cells", cells);

			return source;
		}

		#region System

		public override string ToString() {
			return string.Format("MobsGridMessage:");
		}

		#endregion
	}
}
