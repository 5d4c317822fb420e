namespace SolleTo
{
	/// <summary>
	/// Turns objects into JSON text and back.
	/// </summary>
	public interface IJsonSerializer
	{
		T Deserialize<T>(string json);
		string Serialize(object obj);
	}
}
