/*
 * Unity component storing inspector-editable data: which entry, id and field it targets, plus a
 * replacement given as an object, a text asset or a string value.
 */
using UnityEngine;

namespace SolleTo.Content
{
	public class EditorContentId : MonoBehaviour
	{
		[Header("Описание сущности")]
		public string entryName;
		public int    id;
		public string fieldName;

		[Space(15), Header("Заменить на объект")]
		public string meta;
		public Object unityObject;
		public TextAsset textAsset;

		[Space(15), Header("Заменить на значение")]
		public string stringValue;
		public string floatValue;
		public string intValue;

	}
}
