using NORLELIN.Entities.Attributes;

namespace NORLELIN.Enums
{
    /// <summary>
    /// Keep each numeric value paired with its letter code; per the comments, A is the right side
    /// and B the left.
    /// </summary>
    public enum BypassPosition
    {
        /// <summary>
        /// Bypass on the right side of exchanger
        /// </summary>
        [DescriptionCodeField("A", "Bypass on the right side of exchanger", true, true)]
        A = 0,

        /// <summary>
        /// Bypass on the Left side of exchanger
        /// </summary>
        [DescriptionCodeField("B", "Bypass on the Left side of exchanger", true, true)]
        B = 1,

        /// <summary>
        /// Bypass fixed in center
        /// </summary>
        [DescriptionCodeField("C", "Bypass fixed in center", true, true)]
        C = 2
    }
}
