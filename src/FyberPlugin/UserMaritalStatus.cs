// This file is machine-generated.
// It contains the UserMaritalStatus enum that specifies user marital status values
namespace FyberPlugin
{
    /// <summary>
    /// User marital status values.
    /// </summary>
    public enum UserMaritalStatus{
        /// <summary>
        /// not married/single status
        /// </summary>
        single,
        /// <summary>
        /// status
        /// </summary>
        relationship,
        /// <summary>
        /// status
        /// </summary>
        married,
        /// <summary>
        /// status
        /// </summary>
        divorced,
        /// <summary>
        /// status
        /// </summary>
        engaged,
    }
}
