/*
 * Declares the COM parity choices passed to SetCashierTo and OpenPort, numbered from one rather
 * than zero.
 */
using System;
using System.Runtime.InteropServices;

namespace CASHIERSLib
{
    [Guid("22CFC91B-1CDB-4BBD-80C2-6304389816E5")]
    public enum ParityCheckChoice
    {
        Even = 1,
        Odd = 2,
        ParityNone = 3,
        Mark = 4,
        ParitySpace = 5
    }
}
