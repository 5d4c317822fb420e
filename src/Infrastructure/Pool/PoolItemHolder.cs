/*
 * Base class for holders that take a process-wide id on the first Init; later Init calls do
 * nothing. Subclasses supply SetTag and raise TimeOut through HandleTimeOut.
 */
using System;
using UnityEngine;
using SolleTo.Utils;
using Log = FastLog.Log;

namespace Infrastructure.Pool
{
	public abstract class PoolItemHolder : IDisposable
	{
	    private static int count;

		public int id;

        protected string name;

		public event Action<PoolItemHolder> TimeOut;

		public bool Inited
		{
			get; private set;
		}

		public void Init(GameObject parent)
		{
			if(Inited)
				return;

			Inited = true;

			// The static counter is shared by all subclasses, so the first holder initialized gets
			// 1.
			this.id = ++PoolItemHolder.count;
		}

		public abstract void SetTag(string tag);

		protected virtual void HandleTimeOut()
		{
			TimeOut.SafeInvoke(this);
		}

		public virtual void Dispose ()
		{
		}
	}
}
