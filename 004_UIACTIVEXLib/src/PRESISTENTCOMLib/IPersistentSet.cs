/*
 * COM interface for a persisted set that returns its whole item collection, or a collection
 * filtered by a query string.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace PRESISTENTCOMLib
{
    [Guid("93355BF3-5016-4818-B651-85D3E674D934")]
    [ComImport]
    public interface IPersistentSet
    {
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPsetItemCol GetPsetItemCol();
        /// <summary>
        /// RegisterMenu passes a WHERE clause on MenuType here.
        /// </summary>
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPsetItemCol StrSeek([In, MarshalAs(UnmanagedType.BStr)] string pQuery);
    }
}
