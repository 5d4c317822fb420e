/// <summary>
/// Contract for one readable and writable int count, RandomUseCount.
/// </summary>
public interface IRandomUseItem
{
	int RandomUseCount { get; set; }
}
