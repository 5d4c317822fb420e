// This file is machine-generated.
// It contains the UserGender enum that specifies user gender
namespace FyberPlugin
{
    /// <summary>
    /// User gender.
    /// </summary>
    public enum UserGender{
        /// <summary>
        /// Male gender.
        /// </summary>
        male,
        /// <summary>
        /// Female gender.
        /// </summary>
        female,
        /// <summary>
        /// Other gender.
        /// </summary>
        other,
    }
}
