/*
 * Imports the COM interfaces of a device driver. ICashier holds every call, under dispatch ids 1
 * to 26. Each call returns an int or uint status or nothing, and strings cross as BSTRs. IRestFPU
 * extends ICashier under its own GUID and adds no members. ICashRegisterEventPubl is an empty
 * dispatch-only interface that SetEventPublisher takes. MrsPos, MRSPrima and MicrelecOPOS reuse
 * ICashier's GUID, and RestFPU reuses IRestFPU's. Each of these four names a class through
 * CoClass, so C# code can write new MrsPos() to create that class and get the shared interface
 * back.
 */
using System;
using System.Runtime.InteropServices;

namespace CASHIERSLib
{
    [ComImport]
    [Guid("F06146E0-13FE-44FD-A4D4-A5633DDEB819")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ICashier
    {
        /// <summary>
        /// Keep the members in this order. Because the interface is dual, early-bound calls use
        /// vtable slots taken from declaration order, and each DispId must equal the server's
        /// dispatch id.
        /// </summary>
        [DispId(1)]
        int OpenDrawer();

        [DispId(2)]
        int Cancel();

        [DispId(3)]
        int PrintDailyBalance();

        [DispId(4)]
        int Subtotal();

        [DispId(5)]
        uint SetHeader([In, MarshalAs(UnmanagedType.BStr)] string aHeader, [In] int printMode, [In] int line);

        /// <summary>
        /// Port name, bits per second and data bits come first, then parity and flow control as
        /// enums (ComAliasName records their type-library names), with stop bits given as a double.
        /// </summary>
        [DispId(6)]
        int SetCashierTo([In, MarshalAs(UnmanagedType.BStr)] string commPort, [In] int BitPerSecont, [In] int DataBit, [In, ComAliasName("CASHIERSLib.ParityCheckChoice")] ParityCheckChoice Parity, [In] double StopBits, [In, ComAliasName("CASHIERSLib.FlowControlChoice")] FlowControlChoice FlowControl);

        [DispId(7)]
        int ProgramPayment([In] int ExchbuttonNum, [In, MarshalAs(UnmanagedType.BStr)] string ExchButDescription);

        [DispId(8)]
        int ProgramSection([In, MarshalAs(UnmanagedType.BStr)] string SectionDescription, [In] int SectionPrice, [In] int AmountLimit, [In] int FipiaNum, [In] int SectionNum);

        [DispId(9)]
        int ProgramVat([In] int VatNum, [In] double VatPercent);

        [DispId(10)]
        int PrintProduct([In, MarshalAs(UnmanagedType.BStr)] string ProdDescription, [In] double quant, [In] double Price, [In] int depart, [In] double DiscPercent, [In] double DiscPrice, [In, MarshalAs(UnmanagedType.BStr)] string ProductCode);

        [DispId(11)]
        int SetFooter([In, MarshalAs(UnmanagedType.BStr)] string aFooter, [In] int printMode, [In] int line);

        [DispId(12)]
        int Total([In] int PaymentMethod);

        [DispId(13)]
        int SetProdDescrProdPrice([In] int codeNum, [In, MarshalAs(UnmanagedType.BStr)] string ProdDescr, [In] int ProdPrice);

        [DispId(14)]
        int AdjustProd2Section([In] int prodCodeNum, [In] int secNum);

        [DispId(15)]
        void SetEventPublisher([In, MarshalAs(UnmanagedType.Interface)] ICashRegisterEventPubl TheEventPublisher);

        [DispId(16)]
        void Close();

        [DispId(17)]
        void ArgForProdID([In, MarshalAs(UnmanagedType.BStr)] string ProductID, [In, MarshalAs(UnmanagedType.BStr)] string Description, [In] double Price, [In] int DepartmentID);

        /// <summary>
        /// The @ lets the C# keyword lock serve as the parameter name.
        /// </summary>
        [DispId(18)]
        int LockKeyboard([In] int @lock);

        [DispId(19)]
        int SetDiscount([In] double perc, [In] double amount, [In] int Receipt);

        [DispId(20)]
        void ArgForClientID([In, MarshalAs(UnmanagedType.BStr)] string ClientName, [In, MarshalAs(UnmanagedType.BStr)] string ClientID);

        [DispId(21)]
        void DisplayString([In, MarshalAs(UnmanagedType.BStr)] string Message, [In] int DisplayRow, [In] int ClientDisplay);

        [DispId(22)]
        void OpenTable([In] int TableNumber);

        [DispId(23)]
        void CloseTable([In] int TableNumber);

        [DispId(24)]
        int TotalOnTable([In] int PaymentMethod, [In] int TableNumber);

        [DispId(25)]
        void TransferTable([In] int SourceTable, [In] int DestinationTable);

        /// <summary>
        /// Through an ICashier reference this reaches dispatch id 26 and yields a BSTR string,
        /// unlike Object.GetType, which yields a System.Type.
        /// </summary>
        [DispId(26)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetType();
    }

    [ComImport]
    [Guid("98C81D94-6553-420E-9FE6-C52B90BDF7B9")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRestFPU : ICashier
    {
    }

    [ComImport]
    [Guid("4E3E8784-5E1B-4694-88C4-5F6FCE6E8CB3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICashRegisterEventPubl
    {
    }

    [ComImport]
    [CoClass(typeof(MrsPosClass))]
    [Guid("F06146E0-13FE-44FD-A4D4-A5633DDEB819")]
    public interface MrsPos : ICashier
    {
    }

    [ComImport]
    [CoClass(typeof(MRSPrimaClass))]
    [Guid("F06146E0-13FE-44FD-A4D4-A5633DDEB819")]
    public interface MRSPrima : ICashier
    {
    }

    [ComImport]
    [CoClass(typeof(MicrelecOPOSClass))]
    [Guid("F06146E0-13FE-44FD-A4D4-A5633DDEB819")]
    public interface MicrelecOPOS : ICashier
    {
    }

    [ComImport]
    [CoClass(typeof(RestFPUClass))]
    [Guid("98C81D94-6553-420E-9FE6-C52B90BDF7B9")]
    public interface RestFPU : IRestFPU
    {
    }
}
