/// <summary>
/// The engine layers the code puts objects on by name.
/// </summary>
public enum Layers
{
	Ui = 5
}
