/// <summary>
/// Contract for a settable int Context and a read-only InterContext flag.
/// </summary>
public interface ISharedObject
{
	int Context { get; set; }

	bool InterContext { get; }
}
