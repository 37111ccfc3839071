/*
 * COM interface for menu command properties: command type, position, resource ID and command GUID.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace UIACTIVEXLib
{
    [Guid("092A3F66-A3D1-4E18-A285-E54CDE861BCA")]
    [ComImport]
    public interface IMenuCommand
    {
        int CommandType { [DispId(9)] get; [DispId(9)] [param: In] set; }
        int MenuPosition { [DispId(10)] get; [DispId(10)] [param: In] set; }
        int ResourceID { [DispId(11)] get; [DispId(11)] [param: In] set; }
        /// <summary>
        /// WriteSubMenu matches existing commands on this value.
        /// </summary>
        Guid CommandID { [DispId(12)] get; [DispId(12)] [param: In] set; }
    }
}
