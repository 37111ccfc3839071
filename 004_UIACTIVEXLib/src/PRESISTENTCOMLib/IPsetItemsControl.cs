/*
 * Imports a dual COM interface that controls a set of persistent objects. Update takes an
 * ISharePersistObj, InstObjFromCursor builds one from a PropertiesSet, and the remaining calls
 * return the set's connection string, load query, factory type and schema recordset.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace PRESISTENTCOMLib
{
    [Guid("C03204D1-E34C-464A-B174-2BB0E6259F49")]
    [ComImport]
    public interface IPsetItemsControl
    {
        [DispId(1)]
        void EndPsetItemSess([In] int ObjID);
        [DispId(2)]
        int Update([In, MarshalAs(UnmanagedType.Interface)] ISharePersistObj The_PSetObject);
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetSourceID([In] int RefSourceID);
        [DispId(4)]
        int ImplThisInterface([In, MarshalAs(UnmanagedType.Struct)] object The_IID);
        [DispId(5)]
        void Register();
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLoadAllQuery();
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetFactoryObjType();
        /// <summary>
        /// One dispatch id, 8, serves the property and both of its accessors, and the value crosses
        /// as a BSTR.
        /// </summary>
        [DispId(8)]
        string ConnectionString { [DispId(8)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(8)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ISharePersistObj InstObjFromCursor([In, MarshalAs(UnmanagedType.Interface)] PropertiesSet The_PropSet);
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetSchemaRecordSet();
    }
}
