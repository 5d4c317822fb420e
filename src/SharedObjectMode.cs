/// <summary>
/// How a caller takes a shared object: LifeTimeDependsFromAMemberOwner says the caller is a member
/// of a shared object and lives no longer than it, so the object is looked up as any other.
/// </summary>
public enum SharedObjectMode
{
    LifeTimeDependsFromAMemberOwner,
}
