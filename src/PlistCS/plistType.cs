using System;

namespace PlistCS
{
	/// <summary>
	/// Plist type
	/// </summary>
	/// 
	[Serializable]
	public enum plistType
	{
		/// <summary>
		/// Auto detect on load, default to XML on save
		/// </summary>
		Auto,
		
		/// <summary>
		/// Binary plist
		/// </summary>
		Binary,
		
		/// <summary>
		/// XML plist
		/// </summary>
		Xml
	};
}
