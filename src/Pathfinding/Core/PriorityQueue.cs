/*
 * Keeps open path nodes in a doubly linked list sorted by ascending Cost, threaded through the
 * nodes' own Next and Prev fields, so a node can sit in one queue at a time. Push walks from the
 * head to the first node with a strictly higher Cost and inserts before it. Pop takes the head,
 * and Update relinks a node whose Cost changed.
 */
using System;
using System.Collections.Generic;

namespace Pathfinding.Core {
	public class PriorityQueue<T> where T : IWorldNode {
		public PriorityQueue() { }

		public bool Empty {
			get { return head == null; }
		}

		private PathNode<T> head;

		public void Push(PathNode<T> item) {
			item.Next = null;
			item.Prev = null;
			if (head == null) {
				head = item;
			} else {
				PathNode<T> node = head;
				PathNode<T> lastNode = head;
				while (node != null) {
					lastNode = node;
					// Strict less-than places an item after every node of equal Cost; pushing Cost
					// 5 into 3, 5, 8 gives 3, 5, new 5, 8.
					if (item.Cost < node.Cost)
						break;
					node = node.Next;
				}
				if (node == null) {
					lastNode.Next = item;
					item.Prev = lastNode;
					item.Next = null;
				} else {
					// lastNode is the first costlier node; when it has no predecessor it is the
					// head, and the item becomes the new head.
					if (lastNode.Prev == null) {
						head = item;
						item.Prev = null;
						item.Next = lastNode;
						lastNode.Prev = item;
					} else {
						item.Prev = lastNode.Prev;
						item.Next = lastNode;
						lastNode.Prev.Next = item;
						lastNode.Prev = item;
					}
				}
			}
		}

		public PathNode<T> Pop() {
			if (Empty)
				return null;

			var result = head;
			if (head.Next != null) {
				head = head.Next;
				head.Prev = null;
			} else {
				head = null;
			}

			result.Next = null;
			return result;
		}

		public void Clear() {
			// The nodes' links are left as they are; Push resets both links before inserting, so
			// stale links do not matter.
			head = null;
		}

		/// <summary>
		/// The removed node's own Next and Prev are left stale; Update overwrites both when
		/// reinserting.
		/// </summary>
		public void Remove(PathNode<T> item) {
			if (item.Prev != null) {
				item.Prev.Next = item.Next;
			} else {
				head = item.Next;
			}
			if (item.Next != null) {
				item.Next.Prev = item.Prev;
			}
		}

		/// <summary>
		/// Relinks the node only when it is now out of order with a neighbour. With a lower Cost it
		/// walks toward the head to the first node whose predecessor costs no more, then inserts
		/// before that node.
		/// </summary>
		public void Update(PathNode<T> item) {
			PathNode<T> node = item;
			if (node.Prev != null && item.Cost < node.Prev.Cost) {
				while (node != null) {
					if (item.Cost < node.Prev.Cost) {
						node = node.Prev;
						if (node.Prev == null)
							break;
					} else
						break;
				}
			} else if (node.Next != null && item.Cost > node.Next.Cost) {
				while (node != null) {
					if (item.Cost > node.Next.Cost) {
						node = node.Next;
						if (node.Next == null)
							break;
					} else
						break;
				}
			} else
				return;

			if (node == null || item.Equals(node))
				return;

			Remove(item);

			if (node.Prev == null) {
				head = item;
				item.Prev = null;
				item.Next = node;
				node.Prev = item;
			} else if (node.Next == null && item.Cost > node.Cost) {
				node.Next = item;
				item.Prev = node;
				item.Next = null;
			} else {
				item.Prev = node.Prev;
				item.Next = node;
				node.Prev.Next = item;
				node.Prev = item;
			}
		}

		private bool CheckConsistent() {
			PathNode<T> node = head;
			while (node != null) {
				PathNode<T> prevNode = node;
				node = node.Next;
				if (node == null)
					break;
				if (node.Prev != prevNode)
					return false;
			}
			return true;
		}
	}
}
