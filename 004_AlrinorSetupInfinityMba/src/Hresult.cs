namespace Alrinor.Setup.Infinity.Mba
{
    /// <summary>
    /// Helper function to check if result is a success.
    /// </summary>
    internal class Hresult
    {
        /// <summary> Returns true if failed flag returns failure </summary>
        /// <param name="status">Hresult to test</param>
        /// <returns>true if failed</returns>
        public static bool Failed(int status)
        {
            return !Succeeded(status);
        }

        /// <summary>
        /// Test for success (hresults should always use this call)
        /// </summary>
        /// <param name="status">Return status to test for success.</param>
        /// <returns>true if status is success</returns>
        public static bool Succeeded(int status)
        {
            // The severity bit is the sign bit, so any negative code is a failure, while zero and
            // positive codes (including 1) count as success.
            return (status >= 0);
        }
    }
}
