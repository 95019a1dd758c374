using System;
using System.ComponentModel;

namespace sdpApi1.Licensing.Provider
{
    /// <summary>
    /// Licence check of the board-specific peripherals: a licence file beside the assembly, or a
    /// key saved in the running application's licence context.
    /// </summary>
    internal class Provider1 : LicFileLicenseProvider
    {
    }
}
