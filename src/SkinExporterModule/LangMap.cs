/*
 * Holds three key constants for the skin export title, the information text and the export button.
 */
namespace SkinExporterModule
{
    public static class LangMap
    {
        public const string skinExportInformation = "SkinExport_Information";
        public const string skinExportTitle = "SkinExport_Title";
        public const string uiExport = "UI_Export";
    }
}
