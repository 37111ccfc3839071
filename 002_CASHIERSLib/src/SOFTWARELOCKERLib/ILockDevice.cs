/*
 * Imports a dual COM interface with one call, GetSerialNumber, which returns a BSTR string under
 * dispatch id 1.
 */
using System;
using System.Runtime.InteropServices;

namespace SOFTWARELOCKERLib
{
    [ComImport]
    [Guid("5FDF8C71-A5F0-4356-9F7C-5BF558C17B52")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ILockDevice
    {
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSerialNumber();
    }
}
