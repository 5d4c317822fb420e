using System;
using System.Threading;
using RemoteData.Lua;

namespace RestoreServiceModule {
	public class EditorRestoreServiceOnline : SharedObject, IRestoreServiceOnline, ISharedObject {
		private Action unboundReceived_;

		private Action boundSucceedReceived_;

		private Action<BindPlayerMessage> anotherProfileReceived_;

		private Action boundForcedReceived_;

		public event Action UnboundReceived {
			add {
				Action action = unboundReceived_;
				Action action2;
				do {
					action2 = action;
					// Builds the combined delegate from the value just read and stores it only if
					// the field still holds that value. If another thread changed the field in
					// between, CompareExchange returns the newer delegate, the loop condition sees
					// the mismatch, and the combine is retried on top of it. This way no
					// concurrent subscription is lost.
					action = Interlocked.CompareExchange(ref unboundReceived_, (Action)Delegate.Combine((Delegate)action2, (Delegate)value), action);
				} while ((object)action != (object)action2);
			}
			remove {
				Action action = unboundReceived_;
				Action action2;
				do {
					action2 = action;
					// Same retry loop as the add accessor, with Delegate.Remove taking the place
					// of Combine.
					action = Interlocked.CompareExchange(ref unboundReceived_, (Action)Delegate.Remove((Delegate)action2, (Delegate)value), action);
				} while ((object)action != (object)action2);
			}
		}

		public event Action BoundSucceedReceived {
			add {
				Action action = boundSucceedReceived_;
				Action action2;
				do {
					action2 = action;
					action = Interlocked.CompareExchange(ref boundSucceedReceived_, (Action)Delegate.Combine((Delegate)action2, (Delegate)value), action);
				} while ((object)action != (object)action2);
			}
			remove {
				Action action = boundSucceedReceived_;
				Action action2;
				do {
					action2 = action;
					action = Interlocked.CompareExchange(ref boundSucceedReceived_, (Action)Delegate.Remove((Delegate)action2, (Delegate)value), action);
				} while ((object)action != (object)action2);
			}
		}

		public event Action<BindPlayerMessage> AnotherProfileReceived {
			add {
				Action<BindPlayerMessage> action = anotherProfileReceived_;
				Action<BindPlayerMessage> action2;
				do {
					action2 = action;
					action = Interlocked.CompareExchange(ref anotherProfileReceived_, (Action<BindPlayerMessage>)Delegate.Combine((Delegate)action2, (Delegate)value), action);
				} while ((object)action != (object)action2);
			}
			remove {
				Action<BindPlayerMessage> action = anotherProfileReceived_;
				Action<BindPlayerMessage> action2;
				do {
					action2 = action;
					action = Interlocked.CompareExchange(ref anotherProfileReceived_, (Action<BindPlayerMessage>)Delegate.Remove((Delegate)action2, (Delegate)value), action);
				} while ((object)action != (object)action2);
			}
		}

		public event Action BoundForcedReceived {
			add {
				Action action = boundForcedReceived_;
				Action action2;
				do {
					action2 = action;
					action = Interlocked.CompareExchange(ref boundForcedReceived_, (Action)Delegate.Combine((Delegate)action2, (Delegate)value), action);
				} while ((object)action != (object)action2);
			}
			remove {
				Action action = boundForcedReceived_;
				Action action2;
				do {
					action2 = action;
					action = Interlocked.CompareExchange(ref boundForcedReceived_, (Action)Delegate.Remove((Delegate)action2, (Delegate)value), action);
				} while ((object)action != (object)action2);
			}
		}

		public void SendGameCenterBind(string serviceId, string password) {
			// serviceId and password are not read, so every bind request yields this same fixed
			// message.
			BindPlayerMessage arg5 = new BindPlayerMessage(12345u, "TestRestoreUser", "TestRestoreUser", "DONT CLICK HERE", 999u, 1000u, "TestRestoreUser@some.mail", "some.password");
			Extensions.SafeInvoke(anotherProfileReceived_, arg5);
		}

		public void SendGameCenterBindForce(string serviceId, string password) {
			// A forced bind is reported as an ordinary success here; BoundForcedReceived stays
			// silent.
			Extensions.SafeInvoke(boundSucceedReceived_);
		}

		/// <summary>
		/// Unbinding needs no input and reports back at once through UnboundReceived.
		/// </summary>
		public void SendGameCenterUnbind() {
			Extensions.SafeInvoke(unboundReceived_);
		}
	}
}
