/*
 * Binds an AMF class alias to object conversion. Reading an object takes two calls:
 * BeginDeserialization returns the object built from its traits, and EndDeserialization then fills
 * it from the static and dynamic member dictionaries. SerializeObject goes the other way and
 * returns the traits and both dictionaries through out parameters.
 */
namespace Interlace.Amf
{
	using System.Collections.Generic;

	public interface IAmfClassDescriptor
	{
		string Alias { get; }
		object BeginDeserialization (AmfTraits traits);
		void EndDeserialization (AmfTraits traits, object deserializingTo, IDictionary<string, object> staticMembers, IDictionary<string, object> dynamicMembers);
		void SerializeObject (object value, out AmfTraits traits, out IDictionary<string, object> staticMembers, out IDictionary<string, object> dynamicMembers);
	}
}
