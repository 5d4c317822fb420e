/*
 * Kinds of AMF object traits: static, dynamic or externalizable.
 */
namespace Interlace.Amf
{
	public enum AmfTraitsKind
	{
		Static,
		Dynamic,
		Externalizable
	}
}
