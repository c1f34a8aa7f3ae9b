// Stand-in for the host program's utility library, not the host itself: only what this plug-in calls.
namespace AutoMate.Utilities.v11
{
    /// <summary>
    /// The host encrypts the values it keeps with a key of its own, which this stand-in does not hold.
    /// </summary>
    public class StringManager
    {
        /// <summary>
        /// Always reports failure and leaves result as it is.
        /// </summary>
        public bool DecryptAutoMateString(string value, string context, bool strict, ref string result)
        {
            return false;
        }
    }
}
