/*
 * Kinds of plist values: four scalars, then Array and Dictionary containers.
 */
namespace SA.IOSDeploy
{
	public enum PlistValueTypes
	{
		String,
		Integer,
		Float,
		Boolean,
		Array,
		Dictionary
	}
}
