/*
 * String keys for equipment types; the helmet is the only key defined here.
 */
namespace InventoryModule
{
	public static class ArtikulEquipmentType 
    {
        public const string Helmet = "helmet";
    }
}
