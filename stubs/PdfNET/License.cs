// Stand-in for the PdfNET PDF library (its licence part). It grants no licence: every unlock
// leaves the library in evaluation mode, so the files it writes carry the evaluation mark.
namespace PdfNET
{
    /// <summary>
    /// Features that a licence unlocks.
    /// </summary>
    public enum Features
    {
        /// <summary>
        /// Output without the evaluation mark.
        /// </summary>
        Evaluation
    }

    /// <summary>
    /// Licence of the library.
    /// </summary>
    public static class License
    {
        /// <summary>
        /// Accepts a licence ID and key. The stand-in knows no valid key, so nothing is unlocked.
        /// </summary>
        public static void Unlock(uint licenseID, string licenseKey)
        {
        }

        internal static bool IsUnlocked(Features feature)
        {
            return false;
        }
    }
}
