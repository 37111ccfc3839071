/*
 * COM interface for an indexed collection of persisted objects with a count.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace PRESISTENTCOMLib
{
    [Guid("BE60F9C3-26C3-4E41-95CD-8811CDC7A9DD")]
    [ComImport]
    public interface IPsetItemCol
    {
        /// <summary>
        /// Callers here index from 1 up to Count.
        /// </summary>
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ISharePersistObj Item([In] int index);
        [DispId(2)]
        int Count();
    }
}
