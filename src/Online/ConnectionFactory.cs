/*
 * Returns a messenger for a connection type from factories found by assembly scanning; the
 * factories are created on the first call and kept in a static list.
 */
using System;
using System.Collections.Generic;
using SolleTo.Utils;

namespace Online
{
	public static class ConnectionFactory 
	{
		private static List<IOnlineMessengerFabric> fabrics_;
		public static IOnlineMessenger GetMessenger(ConnectionType connectionType) 
		{
			if (fabrics_ == null)
			{
				fabrics_ = AssemblyScanner.CreateInstances<IOnlineMessengerFabric>();
			}

			foreach (var fabric in fabrics_)
                	{
                		// The first factory whose type matches wins, so any later factory with the
                		// same type is never asked.
                		if (fabric.Type == connectionType)
                		{
                			return fabric.GetMessenger();
                		}
                	}

			// When nothing matches, the error is reported and null is returned, so callers must
			// check for null.
			Exc.Report(3007, $"Unable to find messenger for connection {connectionType}");
			return null;
		}
	}
}
