/*
 * COM interface shared by persisted objects: a Name property, a save through Update, and Delete.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace PRESISTENTCOMLib
{
    [Guid("A261A19F-E81B-4915-A1AE-9DBFCC7576AB")]
    [ComImport]
    public interface ISharePersistObj
    {
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Update();
        /// <summary>
        /// RegisterMenu passes 1 when deleting a menu entry whose class must change.
        /// </summary>
        [DispId(5)]
        int Delete([In] int IgnoreRefIntgr);
        [DispId(7)]
        string Name { [DispId(7)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(7)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }
}
