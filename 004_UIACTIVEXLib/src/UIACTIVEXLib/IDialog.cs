/*
 * Imports a COM dialog interface whose ViewModal takes any variant and returns an int.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace UIACTIVEXLib
{
    [Guid("2A17D07C-3285-4C1B-97FB-0EAB4EFA1F81")]
    [ComImport]
    public interface IDialog
    {
        int ViewModal([In, MarshalAs(UnmanagedType.Struct)] object The_Object);
    }
}
