/*
 * Static holder of four string constants naming action types, each a lowercase snake_case key.
 */
namespace PlayerResourcesModule
{
	public static class ArtikulActionType
	{
		public const string HealthRestoring = "health_restoring";
		public const string BuffAdd = "buff_add";
		public const string BuffRemove = "buff_remove";
		public const string ResourceRestoring = "resource_restoring";
	}
}
