/*
 * COM interface for popup menu properties: menu type, position, resource ID and owning module
 * GUID.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace UIACTIVEXLib
{
    [Guid("9EBD8C43-C1B5-4D78-9F11-69D81CFA178C")]
    [ComImport]
    public interface IPopUpMenu
    {
        /// <summary>
        /// Marshalled as a VARIANT. RegisterMenu stores a GUID string here and compares it through
        /// ToString.
        /// </summary>
        [DispId(1)]
        object MenuType { [DispId(1)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(1)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        int MenuPosition { [DispId(3)] get; [DispId(3)] [param: In] set; }
        int ResourceID { [DispId(11)] get; [DispId(11)] [param: In] set; }
        Guid ModuleID { [DispId(12)] get; [DispId(12)] [param: In] set; }
    }
}
