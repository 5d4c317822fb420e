/*
 * Turns field type names into the names of AmfApi read and write helpers, and supplies fixed
 * source-text pieces: the instantiation line, the namespaces to import and the pointer type name.
 * GetValueType classifies a type string through a lookup table that is built on first use.
 * GetMethodName joins the operation, that class and the collection kind into one name.
 */
using System;
using System.Collections.Generic;
using NativeAmf;

public class AmfApiGenerator
{
	/// <summary>
	/// Built on the first non-null GetValueType call and reused after that; it maps each known type
	/// name to a case number for the switch.
	/// </summary>
	private static Dictionary<string, int> ShorthandDictionary;

	public static AmfApiValueType GetValueType(string type)
	{
		if (type != null)
		{
			Dictionary<string, int> shorthands = AmfApiGenerator.ShorthandDictionary;
			if (shorthands == null)
			{
				shorthands = new Dictionary<string, int>(13);
				shorthands.Add("byte", 0);
				shorthands.Add("byte?", 1);
				shorthands.Add("byte[]", 2);
				shorthands.Add("double", 3);
				shorthands.Add("double?", 4);
				shorthands.Add("double[]", 5);
				shorthands.Add("float", 6);
				shorthands.Add("float?", 7);
				shorthands.Add("int", 8);
				shorthands.Add("int?", 9);
				shorthands.Add("int[]", 10);
				shorthands.Add("string", 11);
				shorthands.Add("string[]", 12);
				AmfApiGenerator.ShorthandDictionary = shorthands;
			}
			int shorthand;
			if (shorthands.TryGetValue(type, out shorthand))
			{
				// Array spellings share their element's kind and float counts as Double, e.g.
				// "int[]" gives Int and "float?" gives DoubleNullable; a name not in the table,
				// and null, falls through to Object.
				switch (shorthand)
				{
				case 0:
				case 2:
					return AmfApiValueType.Byte;
				case 1:
					return AmfApiValueType.ByteNullable;
				case 3:
				case 5:
				case 6:
					return AmfApiValueType.Double;
				case 4:
				case 7:
					return AmfApiValueType.DoubleNullable;
				case 8:
				case 10:
					return AmfApiValueType.Int;
				case 9:
					return AmfApiValueType.IntNullable;
				case 11:
				case 12:
					return AmfApiValueType.String;
				}
			}
		}
		return AmfApiValueType.Object;
	}

	/// <summary>
	/// The name is concatenated from enum member names, e.g. Write with "int?" and no collection
	/// gives "WriteInt", because writes drop the nullable form; Read with no collection is rejected
	/// with an error log and an empty string.
	/// </summary>
	public static string GetMethodName(string type, AmfApiCollection collection, AmfApiOpration operation)
	{
		if (collection == AmfApiCollection.None && operation == AmfApiOpration.Read)
		{
			Log.Error("Don't know what to do with {0} {1}", operation, type);
			return string.Empty;
		}
		AmfApiValueType valueType = GetValueType(type);
		string text = string.Empty;
		text += operation;
		if (operation == AmfApiOpration.Write)
		{
			if (valueType == AmfApiValueType.DoubleNullable)
			{
				valueType = AmfApiValueType.Double;
			}
			if (valueType == AmfApiValueType.IntNullable)
			{
				valueType = AmfApiValueType.Int;
			}
			if (valueType == AmfApiValueType.ByteNullable)
			{
				valueType = AmfApiValueType.Byte;
			}
		}
		text += valueType;
		if (collection != AmfApiCollection.None)
		{
			text += collection;
		}
		// Object reads become generic calls, with any "[]" stripped so that the type argument is
		// the element type.
		if (valueType == AmfApiValueType.Object && operation == AmfApiOpration.Read)
		{
			type = type.Replace("[]", string.Empty);
			text = text + "<" + type + ">";
		}
		return text;
	}

	public static string Instantiate()
	{
		return "source = AmfPlugin.CreateNew();";
	}

	public static string[] Namespace
	{
		get
		{
			return new string[]
			{
				"System",
				"NativeAmf"
			};
		}
	}

	public static string Type = "AmfPtr";
}
