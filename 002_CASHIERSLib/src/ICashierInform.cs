/*
 * Declares a COM interface that reports how many cashiers exist, gives each one's name and creates
 * an ICashier object, all by a short index.
 */
using System;
using System.Runtime.InteropServices;

namespace CASHIERSLib
{
    [ComImport]
    [Guid("69D4E430-7238-4D7F-BEAC-B27208280093")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ICashierInform
    {
        [DispId(1)]
        short GetNumOfCashiers();

        [DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCashierName([In] short Index);

        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICashier CreateCashier([In] short Index);
    }

    
}
