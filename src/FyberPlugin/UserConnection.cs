// This file is machine-generated.
// It contains the UserConnection enum that specifies user connection
namespace FyberPlugin
{
    /// <summary>
    /// User connection type.
    /// </summary>
    public enum UserConnection{
        /// <summary>
        /// WiFi connection.
        /// </summary>
        wifi,
        /// <summary>
        /// 3G etc.
        /// </summary>
        three_g,
    }
}
