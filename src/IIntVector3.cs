/// <summary>
/// Contract for three settable integer coordinates X, Y and Z.
/// </summary>
public interface IIntVector3
{
	int X { get; set; }

	int Y { get; set; }

	int Z { get; set; }
}
