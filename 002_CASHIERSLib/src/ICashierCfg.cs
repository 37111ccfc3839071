/*
 * Declares the COM configuration interface of a cashier device. Through it, managed code can
 * unlock the device, open its port, and program headers, footers, payments, sections, VAT rates
 * and products. It also reads the serial number and registration key. The interface is dual, so
 * each member can be reached through its vtable slot or late-bound through IDispatch by its
 * DispId. String arguments and results cross as BSTRs.
 */
using System;
using System.Runtime.InteropServices;

namespace CASHIERSLib
{
    [ComImport]
    [Guid("13940A18-86E6-4F3A-A30A-1F3B6792603A")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ICashierCfg
    {
        [DispId(2)]
        int UnLock([In, MarshalAs(UnmanagedType.BStr)] string LockKey);

        [DispId(5)]
        void SetHeader([In, MarshalAs(UnmanagedType.BStr)] string aHeader, [In] int printMode, [In] int line);

        /// <summary>
        /// ParityCheckChoice and FlowControlChoice pass as their enum values. ComAliasName keeps
        /// the type-library alias names for tools that read them.
        /// </summary>
        [DispId(6)]
        void OpenPort([In, MarshalAs(UnmanagedType.BStr)] string ComPort, [In, MarshalAs(UnmanagedType.BStr)] string NetAddress, [In] int BitPerSecont, [In] int DataBit, [In, ComAliasName("CASHIERSLib.ParityCheckChoice")] ParityCheckChoice Parity, [In] double StopBits, [In, ComAliasName("CASHIERSLib.FlowControlChoice")] FlowControlChoice FlowControl);

        [DispId(7)]
        void ProgramPayment([In] int ExchbuttonNum, [In, MarshalAs(UnmanagedType.BStr)] string ExchButDescription);

        [DispId(8)]
        void ProgramSection([In, MarshalAs(UnmanagedType.BStr)] string SectionDescription, [In] int SectionPrice, [In] int AmountLimit, [In] int FipiaNum, [In] int SectionNum);

        [DispId(9)]
        void ProgramVat([In] int VatNum, [In] double VatPercent);

        [DispId(11)]
        void SetFooter([In, MarshalAs(UnmanagedType.BStr)] string aFooter, [In] int printMode, [In] int line);

        [DispId(13)]
        void UploadProduct([In] int codeNum, [In, MarshalAs(UnmanagedType.BStr)] string ProdDescr, [In] int ProdPrice);

        [DispId(16)]
        void Close();

        [DispId(17)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSerialNumber();

        [DispId(18)]
        int IsLocked();

        [DispId(19)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRegistrationKey();

        [DispId(20)]
        void InvoiceActivation([In] Guid InvoiceKey);
    }

    
}
