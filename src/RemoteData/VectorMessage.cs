using NativeAmf;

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
