using System;

namespace GameDevWare.Serialization
{
	/// <summary>
	/// Instructs serializer to generate type serializer with dynamic methods (DynamicMethod class) from decorated type.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = false)]
	public class GenerateTypeSerializerAttribute : Attribute
	{
	}  
}
