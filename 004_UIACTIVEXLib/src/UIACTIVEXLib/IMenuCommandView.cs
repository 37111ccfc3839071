/*
 * COM interface exposing the GUID of the view a menu command opens.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace UIACTIVEXLib
{
    [Guid("86D97107-6AF2-4934-AC79-8A048B278395")]
    [ComImport]
    public interface IMenuCommandView
    {
        Guid TheViewGuid { [DispId(3)] get; [DispId(3)] [param: In] set; }
    }
}
