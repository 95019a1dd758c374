using System;
using System.ComponentModel;

namespace sdpApi1.Internal
{
    internal static class Constants
    {
        /// <summary>
        /// Licence check of the generic peripherals: a licence file beside the assembly, or a key
        /// saved in the running application's licence context.
        /// </summary>
        internal class SDPLicenseProvider : LicFileLicenseProvider
        {
        }
    }
}
