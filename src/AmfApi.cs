/*
 * Typed read and write helpers over the native AMF value held in the inherited source pointer, for
 * use by subclasses inside their Serialize and Deserialize overrides. Scalar getters read a key
 * directly. Array and object getters first fetch a nested AMF value by key, then walk its dense,
 * index-addressed part from 0 up to the dense count. Get methods return a value or null, while
 * TryGet methods report success as a bool and run an optional callback after the out value is set.
 * Write methods set keys on source, and the array writers build a new container, fill it in order,
 * then attach it.
 */
using System;
using NativeAmf;

public class AmfApi : AmfSerealisible
{
	public AmfApi()
	{
	}

	/// <summary>
	/// The plugin's found flag is discarded and whatever it wrote to the out value is returned;
	/// GetBoolNullable and TryGetBool keep that distinction.
	/// </summary>
	protected bool GetBool(string key, bool silent = false)
	{
		bool flag;
		AmfPlugin.TryGetBoolByString(source.ptr, key, out flag);
		return flag;
	}
	protected bool[] GetBoolArray(string key)
	{
		AmfPtr amfPtr = default(AmfPtr);
		if (AmfPlugin.TryGetAmfByString(source.ptr, key, out amfPtr.ptr))
		{
			return GetBoolArray(amfPtr);
		}
		return null;
	}
	/// <summary>
	/// Maps each char to one byte by value, so the result has the string's length, e.g. "AB" gives
	/// {65, 66}; a char above 255 makes Convert.ToByte throw OverflowException.
	/// </summary>
	public static byte[] ToByteArray(string value)
	{
		char[] chars = value.ToCharArray();
		byte[] bytes = new byte[chars.Length];
		for (int i = 0; i < chars.Length; i++)
		{
			bytes[i] = Convert.ToByte(chars[i]);
		}
		return bytes;
	}
	/// <summary>
	/// Prefers a native byte field; if the key holds a string instead, its chars are converted one
	/// to one by ToByteArray; null when neither read succeeds.
	/// </summary>
	protected byte[] GetByteArray(string key, bool silent)
	{
		byte[] array;
		if (AmfPlugin.TryGetBytesByString(source.ptr, key, out array, null))
		{
			return array;
		}
		string text;
		if (AmfPlugin.TryGetStringByString(source.ptr, key, out text, null))
		{
			return ToByteArray(text);
		}
		return null;
	}

	/// <summary>
	/// Reads indices 0 to dense count minus one only, so named entries of the AMF value are left
	/// out; an empty container gives an empty array, not null.
	/// </summary>
	protected bool[] GetBoolArray(AmfPtr arr)
	{
		int denseCount = AmfPlugin.GetDenseCount(arr.ptr);
		bool[] array = new bool[denseCount];
		for (int i = 0; i < denseCount; i++)
		{
			bool flag;
			// A failed element read is not checked, so the slot gets whatever the plugin wrote.
			AmfPlugin.TryGetBoolByInt(arr.ptr, i, out flag);
			array[i] = flag;
		}
		return array;
	}
	protected bool? GetBoolNullable(string key)
	{
		bool flag;
		if (AmfPlugin.TryGetBoolByString(source.ptr, key, out flag))
		{
			return new bool?(flag);
		}
		return null;
	}

	/// <summary>
	/// Accepts a key stored as either double or int through GetDoubleOrIntByKey; as in GetBool, the
	/// found flag is dropped.
	/// </summary>
	protected double GetDouble(string key, bool silent = false)
	{
		double num;
		GetDoubleOrIntByKey(source, key, out num);
		return num;
	}
	protected double[] GetDoubleArray(string key)
	{
		AmfPtr amfPtr = default(AmfPtr);
		if (AmfPlugin.TryGetAmfByString(source.ptr, key, out amfPtr.ptr))
		{
			return GetDoubleArray(amfPtr);
		}
		return null;
	}
	protected double[] GetDoubleArray(AmfPtr arr)
	{
		int denseCount = AmfPlugin.GetDenseCount(arr.ptr);
		double[] array = new double[denseCount];
		for (int i = 0; i < denseCount; i++)
		{
			double num;
			AmfPlugin.TryGetDoubleByInt(arr.ptr, i, out num);
			array[i] = num;
		}
		return array;
	}
	protected double? GetDoubleNullable(string key)
	{
		double num;
		if (GetDoubleOrIntByKey(source, key, out num))
		{
			return new double?(num);
		}
		return null;
	}

	/// <summary>
	/// Falls back to a stored double truncated toward zero, e.g. 3.9 becomes 3 and -3.9 becomes -3.
	/// </summary>
	protected int GetInt(string key, bool silent = false)
	{
		int num;
		GetIntOrDoubleByKey(source, key, out num);
		return num;
	}
	protected int[] GetIntArray(string key, bool silent = false)
	{
		AmfPtr amfPtr = default(AmfPtr);
		if (AmfPlugin.TryGetAmfByString(source.ptr, key, out amfPtr.ptr))
		{
			return GetIntArray(amfPtr);
		}
		return null;
	}
	protected int[] GetIntArray(AmfPtr arr)
	{
		int denseCount = AmfPlugin.GetDenseCount(arr.ptr);
		int[] array = new int[denseCount];
		for (int i = 0; i < denseCount; i++)
		{
			int num;
			AmfPlugin.TryGetIntByInt(arr.ptr, i, out num);
			array[i] = num;
		}
		return array;
	}
	protected int? GetIntNullable(string key)
	{
		int num;
		if (GetIntOrDoubleByKey(source, key, out num))
		{
			return new int?(num);
		}
		return null;
	}

	/// <summary>
	/// Creates a fresh T and passes value to its Deserialize, so T's own getters read from value as
	/// their source.
	/// </summary>
	protected T GetObject<T>(AmfPtr value, bool silent = false) where T : AmfSerealisible, new()
	{
		T result = Activator.CreateInstance<T>();
		result.Deserialize(value);
		return result;
	}
	/// <summary>
	/// Returns null rather than an empty object when the key holds no nested AMF value.
	/// </summary>
	protected T GetObject<T>(string key, bool silent = false) where T : AmfSerealisible, new()
	{
		AmfPtr amfPtr = default(AmfPtr);
		if (AmfPlugin.TryGetAmfByString(source.ptr, key, out amfPtr.ptr))
		{
			return GetObject<T>(amfPtr, silent);
		}
		return null;
	}
	protected T[] GetObjectArray<T>(string key, bool silent = false) where T : AmfSerealisible, new()
	{
		AmfPtr amfPtr = default(AmfPtr);
		if (AmfPlugin.TryGetAmfByString(source.ptr, key, out amfPtr.ptr))
		{
			return GetObjectArray<T>(amfPtr, silent);
		}
		return null;
	}
	protected T[] GetObjectArray<T>(AmfPtr arr, bool silent = false) where T : AmfSerealisible, new()
	{
		int denseCount = AmfPlugin.GetDenseCount(arr.ptr);
		T[] array = new T[denseCount];
		AmfPtr amfPtr = default(AmfPtr);
		for (int i = 0; i < denseCount; i++)
		{
			// A new T is created for every index but stored only if that element reads as an AMF
			// value, so indices that fail stay null in the result.
			T val = Activator.CreateInstance<T>();
			if (AmfPlugin.TryGetAmfByInt(arr.ptr, i, out amfPtr.ptr))
			{
				val.Deserialize(amfPtr);
				array[i] = val;
			}
		}
		return array;
	}

	protected string GetString(string key, bool silent = false)
	{
		string text;
		AmfPlugin.TryGetStringByString(source.ptr, key, out text, null);
		return text;
	}
	protected string[] GetStringArray(string key)
	{
		AmfPtr amfPtr = default(AmfPtr);
		if (AmfPlugin.TryGetAmfByString(source.ptr, key, out amfPtr.ptr))
		{
			return GetStringArray(amfPtr);
		}
		return null;
	}
	protected string[] GetStringArray(AmfPtr arr)
	{
		int denseCount = AmfPlugin.GetDenseCount(arr.ptr);
		string[] array = new string[denseCount];
		for (int i = 0; i < denseCount; i++)
		{
			string text;
			AmfPlugin.TryGetStringByInt(arr.ptr, i, out text, null);
			array[i] = text;
		}
		return array;
	}

	/// <summary>
	/// The callback runs only on success and only after result is set, so it can rely on the out
	/// value.
	/// </summary>
	protected bool TryGetBool(string key, out bool result, Action callback = null)
	{
		if (AmfPlugin.TryGetBoolByString(source.ptr, key, out result))
		{
			callback.SafeInvoke();
			return true;
		}
		return false;
	}
	protected bool TryGetBoolArray(string key, out bool[] result, Action callback = null)
	{
		AmfPtr amfPtr = default(AmfPtr);
		if (AmfPlugin.TryGetAmfByString(source.ptr, key, out amfPtr.ptr))
		{
			result = GetBoolArray(amfPtr);
			callback.SafeInvoke();
			return true;
		}
		result = null;
		return false;
	}
	/// <summary>
	/// The returned bool? always has a value, true on success and false otherwise; on failure
	/// result is set to null.
	/// </summary>
	protected bool? TryGetBoolNullable(string key, out bool? result, Action callback = null)
	{
		bool value;
		if (AmfPlugin.TryGetBoolByString(source.ptr, key, out value))
		{
			result = new bool?(value);
			callback.SafeInvoke();
			return new bool?(true);
		}
		result = default(bool?);
		return new bool?(false);
	}

	/// <summary>
	/// On failure result keeps whatever GetDoubleOrIntByKey left in it, which is not guaranteed to
	/// be zero.
	/// </summary>
	protected bool TryGetDouble(string key, out double result, Action callback = null)
	{
		if (GetDoubleOrIntByKey(source, key, out result))
		{
			callback.SafeInvoke();
			return true;
		}
		return false;
	}
	protected bool TryGetDoubleArray(string key, out double[] result, Action callback = null)
	{
		AmfPtr amfPtr = default(AmfPtr);
		if (AmfPlugin.TryGetAmfByString(source.ptr, key, out amfPtr.ptr))
		{
			result = GetDoubleArray(amfPtr);
			callback.SafeInvoke();
			return true;
		}
		result = null;
		return false;
	}
	protected bool TryGetDoubleNullable(string key, out double? result, Action callback = null)
	{
		double value;
		if (GetDoubleOrIntByKey(source, key, out value))
		{
			result = new double?(value);
			callback.SafeInvoke();
			return true;
		}
		result = default(double?);
		return false;
	}

	protected bool TryGetInt(string key, out int result, Action callback = null)
	{
		if (GetIntOrDoubleByKey(source, key, out result))
		{
			callback.SafeInvoke();
			return true;
		}
		return false;
	}
	protected bool TryGetIntArray(string key, out int[] result, Action callback = null)
	{
		AmfPtr amfPtr = default(AmfPtr);
		if (AmfPlugin.TryGetAmfByString(source.ptr, key, out amfPtr.ptr))
		{
			result = GetIntArray(amfPtr);
			callback.SafeInvoke();
			return true;
		}
		result = null;
		return false;
	}
	protected bool TryGetIntNullable(string key, out int? result, Action callback = null)
	{
		int value;
		if (GetIntOrDoubleByKey(source, key, out value))
		{
			result = new int?(value);
			callback.SafeInvoke();
			return true;
		}
		result = default(int?);
		return false;
	}

	/// <summary>
	/// Virtual, so subclasses can change how a nested object is read; unlike GetObject, a missing
	/// key gives false with a null result.
	/// </summary>
	protected virtual bool TryGetObject<T>(string key, out T result, Action callback = null) where T : AmfSerealisible, new()
	{
		AmfPtr amfPtr = default(AmfPtr);
		if (AmfPlugin.TryGetAmfByString(source.ptr, key, out amfPtr.ptr))
		{
			result = GetObject<T>(amfPtr, silent: true);
			callback.SafeInvoke();
			return true;
		}
		result = null;
		return false;
	}
	protected bool TryGetObjectArray<T>(string key, out T[] result, Action callback = null) where T : AmfSerealisible, new()
	{
		AmfPtr amfPtr = default(AmfPtr);
		if (AmfPlugin.TryGetAmfByString(source.ptr, key, out amfPtr.ptr))
		{
			result = GetObjectArray<T>(amfPtr, silent: true);
			callback.SafeInvoke();
			return true;
		}
		result = null;
		return false;
	}

	protected bool TryGetString(string key, out string result, Action callback = null)
	{
		string text;
		if (AmfPlugin.TryGetStringByString(source.ptr, key, out text, null))
		{
			result = text;
			callback.SafeInvoke();
			return true;
		}
		result = null;
		return false;
	}
	protected bool TryGetStringArray(string key, out string[] result, Action callback = null)
	{
		AmfPtr amfPtr = default(AmfPtr);
		if (AmfPlugin.TryGetAmfByString(source.ptr, key, out amfPtr.ptr))
		{
			result = GetStringArray(amfPtr);
			callback.SafeInvoke();
			return true;
		}
		result = null;
		return false;
	}

	protected void WriteBool(string key, bool value)
	{
		AmfPlugin.TrySetBoolByString(source.ptr, key, value);
	}
	protected void WriteDouble(string key, double value)
	{
		AmfPlugin.TrySetDoubleByString(source.ptr, key, value);
	}
	protected void WriteInt(string key, int value)
	{
		AmfPlugin.TrySetIntByString(source.ptr, key, value);
	}
	protected void WriteString(string key, string value)
	{
		AmfPlugin.TrySetStringByString(source.ptr, key, value);
	}
	/// <summary>
	/// Builds a fresh container, appends the strings in array order, attaches it under key and
	/// returns the container to the caller; a null array throws before anything is attached.
	/// </summary>
	protected AmfPtr WriteStringArray(string key, string[] array)
	{
		AmfPtr amfPtr = AmfPlugin.CreateNew();
		for (int i = 0; i < array.Length; i++)
		{
			AmfPlugin.TryAddString(amfPtr.ptr, array[i]);
		}
		AmfPlugin.TrySetAmfByString(source.ptr, key, amfPtr.ptr);
		return amfPtr;
	}
	protected AmfPtr WriteIntArray(string key, int[] array)
	{
		AmfPtr amfPtr = AmfPlugin.CreateNew();
		for (int i = 0; i < array.Length; i++)
		{
			AmfPlugin.TryAddInt(amfPtr.ptr, array[i]);
		}
		AmfPlugin.TrySetAmfByString(source.ptr, key, amfPtr.ptr);
		return amfPtr;
	}
	/// <summary>
	/// Serializes value first and stores the resulting pointer under key; if Serialize is not
	/// overridden, the base returns a default AmfPtr.
	/// </summary>
	protected void WriteObject<T>(string key, T value) where T : AmfSerealisible
	{
		WriteObject(key, value.Serialize());
	}
	protected void WriteObject(string key, AmfPtr value)
	{
		AmfPlugin.TrySetAmfByString(source.ptr, key, value.ptr);
	}
	/// <summary>
	/// Each element is serialized in turn and appended in order, so a null element throws while the
	/// container is only partly filled.
	/// </summary>
	protected AmfPtr WriteObjectArray<T>(string key, T[] array) where T : AmfSerealisible
	{
		AmfPtr amfPtr = AmfPlugin.CreateNew();
		for (int i = 0; i < array.Length; i++)
		{
			AmfPlugin.TryAddAmf(amfPtr.ptr, array[i].Serialize().ptr);
		}
		AmfPlugin.TrySetAmfByString(source.ptr, key, amfPtr.ptr);
		return amfPtr;
	}

	/// <summary>
	/// Tries the double slot first and widens an int when that fails, e.g. a key stored as int 5
	/// gives 5.0; returns false only when neither type is found.
	/// </summary>
	private bool GetDoubleOrIntByKey(AmfPtr amf, string key, out double result)
	{
		if (AmfPlugin.TryGetDoubleByString(amf.ptr, key, out result))
		{
			return true;
		}
		int intResult;
		if (AmfPlugin.TryGetIntByString(amf.ptr, key, out intResult))
		{
			result = intResult;
			return true;
		}
		return false;
	}
	/// <summary>
	/// Mirrors GetDoubleOrIntByKey with int tried first; the double fallback is cast to int, which
	/// drops the fraction.
	/// </summary>
	private bool GetIntOrDoubleByKey(AmfPtr amf, string key, out int result)
	{
		if (AmfPlugin.TryGetIntByString(amf.ptr, key, out result))
		{
			return true;
		}
		double doubleResult;
		if (AmfPlugin.TryGetDoubleByString(amf.ptr, key, out doubleResult))
		{
			result = (int)doubleResult;
			return true;
		}
		return false;
	}
}
