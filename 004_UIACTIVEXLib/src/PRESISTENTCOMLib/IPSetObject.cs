/*
 * Imports a COM interface for objects that load from and save to a PropertiesSet cursor and attach
 * to an IPsetItemsControl. It also carries identity through IntOID and the read-only GlobOID
 * variant.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace PRESISTENTCOMLib
{
    [Guid("CAA13D74-E59B-4591-B621-A005EBD39555")]
    [ComImport]
    public interface IPSetObject
    {
        /// <summary>
        /// The int is typed as an error code in the type library and comes back to the caller as a
        /// value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Error)]
        int LoadFromCursor([In, MarshalAs(UnmanagedType.Interface)] PropertiesSet PropSet);
        [return: MarshalAs(UnmanagedType.Error)]
        int SaveToCursor([In, MarshalAs(UnmanagedType.Interface)] PropertiesSet PropSet);
        void AddPRef();
        void ReducePRef();
        void AttachToPset([In, MarshalAs(UnmanagedType.Interface)] IPsetItemsControl The_PSet);
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetObjectType();
        int IsDirty();
        int ObjDelete();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetClassName();
        int IntOID { get; [param: In] set; }
        object GlobOID { [return: MarshalAs(UnmanagedType.Struct)] get; }
    }
}
