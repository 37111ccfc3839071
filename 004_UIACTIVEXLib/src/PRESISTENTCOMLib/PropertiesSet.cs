/*
 * Imports two COM interfaces without members; PropertiesSet serves as a parameter type for cursor
 * calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace PRESISTENTCOMLib
{
    [Guid("E62E1BE1-A549-48F4-8BF9-5F88673D7AC0")]
    [ComImport]
    public interface PropertiesSet
    {
    }

    [Guid("1FF88C19-6234-4CF8-B273-72968DA56C5D")]
    [ComImport]
    public interface IQuery
    {
    }
}
