// This file is machine-generated.
// It contains the UserEthnicity enum that specifies user ethnicity values
namespace FyberPlugin
{
    /// <summary>
    /// User ethnicity values.
    /// </summary>
    public enum UserEthnicity{
        /// <summary>
        /// Asian ethnicity.
        /// </summary>
        asian,
        /// <summary>
        /// Black/African/African American ethnicity.
        /// </summary>
        black,
        /// <summary>
        /// Hispanic ethnicity.
        /// </summary>
        hispanic,
        /// <summary>
        /// Indian ethnicity.
        /// </summary>
        indian,
        /// <summary>
        /// Middle Eastern ethnicity.
        /// </summary>
        middle_eastern,
        /// <summary>
        /// Native American ethnicity.
        /// </summary>
        native_american,
        /// <summary>
        /// Pacific Islander ethnicity.
        /// </summary>
        pacific_islander,
        /// <summary>
        /// White ethnicity.
        /// </summary>
        white,
        /// <summary>
        /// Other ethnicity.
        /// </summary>
        other,
    }
}
