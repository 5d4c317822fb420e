// This file is machine-generated.
// It contains the UserEducation enum that specifies user education values
namespace FyberPlugin
{
    /// <summary>
    /// User education values.
    /// </summary>
    public enum UserEducation{
        /// <summary>
        /// Other education level.
        /// </summary>
        other,
        /// <summary>
        /// Education level is currently not known.
        /// </summary>
        none,
        /// <summary>
        /// High School education level.
        /// </summary>
        high_school,
        /// <summary>
        /// Currently in college.
        /// </summary>
        in_college,
        /// <summary>
        /// Currently in college and received some credits.
        /// </summary>
        some_college,
        /// <summary>
        /// 2 year degree from college achieved.
        /// </summary>
        associates,
        /// <summary>
        /// 4 year degree from college achieved.
        /// </summary>
        bachelors,
        /// <summary>
        /// Masters level degree achieved.
        /// </summary>
        masters,
        /// <summary>
        /// Doctorate level degree achieved.
        /// </summary>
        doctorate,
    }
}
