// This file is machine-generated.
// It contains the UserSexualOrientation enum that specifies user sex. orientation
namespace FyberPlugin
{
    /// <summary>
    /// User sex. orientation.
    /// </summary>
    public enum UserSexualOrientation{
        /// <summary>
        /// Straight sexual orientation.
        /// </summary>
        straight,
        /// <summary>
        /// Bisexual orientation.
        /// </summary>
        bisexual,
        /// <summary>
        /// Gay orientation.
        /// </summary>
        gay,
        /// <summary>
        /// Unknown orientation.
        /// </summary>
        unknown,
    }
}
