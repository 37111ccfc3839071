/*
 * COM interface for a composite node that returns its children as a persistent item collection and
 * adds or removes child components.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace COMPOSITEINTRFLib
{
    [Guid("0B5AEC62-C1D5-11D3-97D5-0000E847A92C")]
    [ComImport]
    public interface IComponent
    {
        /// <summary>
        /// RegisterMenu calls this on popup menus to search their existing submenu entries.
        /// </summary>
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PRESISTENTCOMLib.IPsetItemCol GetCollection();
        [DispId(2)]
        int Add([In, MarshalAs(UnmanagedType.Interface)] IComponent The_component);
        [DispId(3)]
        int Remove([In, MarshalAs(UnmanagedType.Interface)] IComponent The_component);
    }
}
