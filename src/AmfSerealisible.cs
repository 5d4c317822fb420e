/*
 * Base for objects converted to and from a native AMF value: subclasses override Serialize and the
 * parameterless Deserialize, and Deserialize(AmfPtr) stores the pointer in source before calling
 * the override, so the override reads from it.
 */
using System;
using NativeAmf;

public class AmfSerealisible
{
	public bool silent;
	public int intId;
	protected AmfPtr source;

	public AmfSerealisible()
	{
	}

	public virtual AmfPtr Serialize()
	{
		return default(AmfPtr);
	}
	public virtual void Deserialize()
	{
	}
	public void Deserialize(AmfPtr ptr)
	{
		source = ptr;
		Deserialize();
	}

	[Obsolete]
	public virtual AmfPtr Serialize(bool silent)
	{
		return default(AmfPtr);
	}
	[Obsolete]
	public virtual void Deserialize(bool silent)
	{
	}
	[Obsolete]
	public void Deserialize(AmfPtr ptr, bool silent)
	{
		source = ptr;
		Deserialize(silent);
	}
}
