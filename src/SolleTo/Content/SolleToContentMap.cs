/*
 * Loads content tables into shared static dictionaries. The content keys are deserialized first so
 * the key names exist. Three tables are then read, two keyed by int and one by string, and the
 * base class finishes last.
 */
using System.Collections.Generic;
using NativeAmf;
using SolleTo;
using SolleTo.Content;

namespace SolleTo.Content
{
	public class SolleToContentMap : ContentMapBase
	{
		public static Dictionary<int, ExceptionsEntries> Exceptions;

		public static Dictionary<string, ProjectFilesEntries> ProjectFiles;

		public static Dictionary<int, IconsEntries> Icons;

		public override void Deserialize()
		{
			SolleToContentKeys.Deserialize();
			Exceptions = ReadInt<ExceptionsEntries>(SolleToContentKeys.exceptions);
			ProjectFiles = ReadString<ProjectFilesEntries>(SolleToContentKeys.project_files);
			Icons = ReadInt<IconsEntries>(SolleToContentKeys.icons);
			base.Deserialize();
		}
	}
}
