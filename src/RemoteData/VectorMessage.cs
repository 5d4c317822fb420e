/*
 * Moves a Vector3 to and from AMF as x, y and z doubles.
 */
using NativeAmf;
using UnityEngine;

namespace RemoteData
{
	/// <summary>
	/// A point or a rotation as three AMF doubles.
	/// </summary>
	public class VectorMessage : RemoteMessage
	{
		public double x;
		public double y;
		public double z;

		public VectorMessage()
		{
		}

		public VectorMessage(Vector3 vector)
		{
			x = vector.x;
			y = vector.y;
			z = vector.z;
		}

		/// <summary>
		/// Each double is cast back to float, so precision beyond float is dropped.
		/// </summary>
		public Vector3 ToVector3()
		{
			return new Vector3((float) x, (float) y, (float) z);
		}

		/// <summary>
		/// Reads the three components by name from the received AMF data.
		/// </summary>
		public override void Deserialize()
		{
			x = GetDouble("x");
			y = GetDouble("y");
			z = GetDouble("z");
		}

		public override AmfPtr Serialize()
		{
			source = AmfPlugin.CreateNew();
			WriteDouble("x", x);
			WriteDouble("y", y);
			WriteDouble("z", z);
			return source;
		}

		public override string ToString()
		{
			return string.Format("VectorMessage: x: {0}; y: {1}; z: {2};", x, y, z);
		}
	}
}
