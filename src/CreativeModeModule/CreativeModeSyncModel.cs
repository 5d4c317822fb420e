/*
 * Keeps the player's unlocked artikuls in an int-keyed dictionary, filled by a full sync under the
 * "player" node and patched by incremental "unlocked_artikul_update" data. Sync reads the
 * dictionary with UnlockedArtikulsSynchronized as its event and then raises Synchronized, while
 * Update reads with UnlockedArtikulsChanged.
 */
using NativeAmf;
using SolleTo.Infrastructure;
using SolleTo.Utils;
using RemoteData;
using System;
using System.Collections.Generic;

namespace CreativeModeModule
{
	public class CreativeModeSyncModel : SyncModel
	{
		public event Action Synchronized;
		public event Action<UnlockedArtikulMessage> UnlockedArtikulsChanged;
		public event Action UnlockedArtikulsSynchronized;

		public Dictionary<int, UnlockedArtikulMessage> UnlockedArtikuls { get; private set; }

		public CreativeModeSyncModel()
		{
			UnlockedArtikuls = new Dictionary<int, UnlockedArtikulMessage>();

			Updatable = true;
		}

		public override void Dispose()
		{
			// Dropping every subscriber stops handlers from firing after disposal; the dictionary
			// itself is left as it is.
			UnlockedArtikulsChanged = null;
			UnlockedArtikulsSynchronized = null;
			Synchronized = null;
		}

		public override void Sync(AmfPtr data, bool silent)
		{
			if (TryGetNode(data, out source, "player"))
			{
				ReadObjectIntDictionary(UnlockedArtikuls, "unlocked_artikuls", silent, UnlockedArtikulsSynchronized);

				if (!silent)
					Log.Online(ToString());
			}

			// Synchronized is raised whether or not a "player" node was found.
			Synchronized.SafeInvoke();
		}

		public override string ToString()
		{
			return string.Format("CreativeModeSyncModel:\n UnlockedArtikuls: {0}", UnlockedArtikuls.ArrayToString("\n\t"));
		}

		public override void Update(AmfPtr data)
		{
			source = data;

			// A zero pointer means no payload, so the dictionary and UnlockedArtikulsChanged are
			// left untouched.
			if (source == AmfPtr.Zero)
				return;
			ReadObjectIntDictionary<UnlockedArtikulMessage>(UnlockedArtikuls, "unlocked_artikul_update", true, UnlockedArtikulsChanged);
		}
	}
}
