/*
 * A requirement whose Key comes from a public field and whose ObjectType is 0,
 * FinderObjectType.UNKNOWN.
 */
namespace SolleTo.Requirements;

public class UnknownRequirement : BasicRequirement
{
	public string key;

	public override string Key => this.key;

	public override int ObjectType => 0;
}
