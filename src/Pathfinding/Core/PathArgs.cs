/*
 * Carries one path request and its search scratch state between the caller, PathFinder and the
 * async work queue, reusing instances from a static pool. Get takes an instance and resets it with
 * Init, and PathFinder then fills currentPathNode and resultPath. InvokeCallback runs the
 * callback, empties the scratch collections and returns the instance to the pool unless
 * manualRelease is set, in which case the caller has to call Release. Callback and Validator swap
 * their delegate lists with a compare-and-swap loop so concurrent subscribers do not overwrite
 * each other.
 */
using System;
using System.Collections.Generic;

namespace Pathfinding.Core {
	public abstract class PathArgs {
		public System.Action work;
		public string errorMessage;

		public abstract void InvokeCallback();
	}

	public class PathArgs<T> : PathArgs where T : IWorldNode {
		#region Static pool

		private static ThreadObjectPool<PathArgs<T>> pool_ =
				new ThreadObjectPool<PathArgs<T>>();

		#endregion

		public IAlgorithm<T> algorithm;
		public PathNode<T> currentPathNode;
		public IPath<T> resultPath;
		public T start;

		public bool initAllPaths;
		/// <summary>
		/// Search nodes are keyed by world node hash code and drawn from pathNodesPool; Init clears
		/// both, and InvokeCallback clears them again after the callback.
		/// </summary>
		public Dictionary<int, PathNode<T>> pathNodes;
		public FastPool<PathNode<T>> pathNodesPool;

		public List<T> cachedNodes;
		/// <summary>
		/// Init resets neither manualRelease nor initAllPaths, so values set on one request stay on
		/// the instance after it returns to the pool.
		/// </summary>
		public bool manualRelease;
		/// <summary>
		/// PathFinder picks WorkType.HEAVY when this is true and MOB when false; Init sets it back
		/// to true.
		/// </summary>
		public bool heavy = true;

		public PathArgs() {
			// A capacity of 700 matches PathFinder's default MaxSearchNodes, the node count at
			// which a default search stops expanding.
			pathNodes = new Dictionary<int, PathNode<T>>(700);
			pathNodesPool = new FastPool<PathNode<T>>(700);
		}

		public static PathArgs<T> Get(T start, IAlgorithm<T> algorithm) {
			return Get(start, algorithm, null);
		}

		public static PathArgs<T> Get(T start, IAlgorithm<T> algorithm, PathArgsCallback<T> callback) {
			var args = pool_.Get();
			args.Init(start, algorithm, callback);

			return args;
		}

		/// <summary>
		/// Gives default(T) when no search result has been set.
		/// </summary>
		public T BestNode {
			get { return currentPathNode != null ? currentPathNode.WorldNode : default(T); }
		}

		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private PathArgsCallback<T> callbackDel;

		/// <summary>
		/// Each add or remove reads the current list and builds the new one. It stores the result
		/// only if no other thread changed the field meanwhile, and otherwise retries.
		/// </summary>
		public event PathArgsCallback<T> Callback {
			add {
				PathArgsCallback<T> callbackOld; PathArgsCallback<T> callbackUpdated;
				do {
					callbackUpdated = callbackOld = callbackDel;
					callbackUpdated = (PathArgsCallback<T>) Delegate.Combine(callbackUpdated, value);
				} while (System.Threading.Interlocked.CompareExchange(
						ref callbackDel, callbackUpdated, callbackOld) != callbackOld);
			}
			remove {
				PathArgsCallback<T> callbackOld; PathArgsCallback<T> callbackUpdated;
				do {
					callbackUpdated = callbackOld = callbackDel;
					callbackUpdated = (PathArgsCallback<T>) Delegate.Remove(callbackUpdated, value);
				} while (System.Threading.Interlocked.CompareExchange(
						ref callbackDel, callbackUpdated, callbackOld) != callbackOld);
			}
		}

		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		private PathArgsValidator<T> validatorDel;
		public event PathArgsValidator<T> Validator {
			add {
				PathArgsValidator<T> callbackOld; PathArgsValidator<T> callbackUpdated;
				do {
					callbackUpdated = callbackOld = validatorDel;
					callbackUpdated = (PathArgsValidator<T>) Delegate.Combine(
							callbackUpdated, value);
				} while (System.Threading.Interlocked.CompareExchange(
						ref validatorDel, callbackUpdated, callbackOld) != callbackOld);
			}
			remove {
				PathArgsValidator<T> callbackOld; PathArgsValidator<T> callbackUpdated;
				do {
					callbackUpdated = callbackOld = validatorDel;
					callbackUpdated = (PathArgsValidator<T>) Delegate.Remove(
							callbackUpdated, value);
				} while (System.Threading.Interlocked.CompareExchange(
						ref validatorDel, callbackUpdated, callbackOld) != callbackOld);
			}
		}

		public void Init(T start, IAlgorithm<T> algorithm, PathArgsCallback<T> callback) {
			cachedNodes = null;
			pathNodes.Clear();
			pathNodesPool.Reset();

			this.start = start;
			this.algorithm = algorithm;

			heavy = true;
			// Replaces the whole callback list with the given delegate, so handlers subscribed
			// before Init are dropped; a null callback leaves none.
			callbackDel = callback;
		}

		/// <summary>
		/// Matches the one-argument callback shape that PathFinder hands to AsyncWork; the argument
		/// is ignored and this instance is used.
		/// </summary>
		public void InvokeCallback(PathArgs<T> args) {
			InvokeCallback();
		}

		public override void InvokeCallback() {
			if (callbackDel != null)
				callbackDel(this);

			// Scratch state is cleared only after the callback, so handlers can still read
			// pathNodes, but nothing can after this returns.
			pathNodes.Clear();
			pathNodesPool.Reset();

			if (!manualRelease)
				Release();
		}

		public bool Validate(PathArgs<T> args) {
			// No validator means valid. With several subscribed, the multicast call returns only
			// the last handler's result.
			return validatorDel == null || validatorDel(args);
		}

		/// <summary>
		/// Dropping the handlers keeps a pooled instance from calling a previous owner's
		/// subscribers when it is reused.
		/// </summary>
		public void Release() {
			callbackDel = null;
			validatorDel = null;
			pool_.Release(this);
		}
	}
}
