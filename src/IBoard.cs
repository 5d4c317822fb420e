/// <summary>
/// Internal contract that pairs a text setter, SetText, with a getter, GetText.
/// </summary>
interface IBoard
{
	void SetText(string str);
	string GetText();
}
