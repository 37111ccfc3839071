/*
 * Exposes a COM cash register driver to managed code as a class whose methods are all
 * runtime-forwarded calls into the native object registered under the class GUID, so the class
 * holds no managed state of its own. Callers reach that object through three interfaces: ICashier
 * and MicrelecOPOS, and ICashierCfg, whose SetHeader, ProgramPayment, ProgramSection, ProgramVat,
 * SetFooter and Close are separate explicit implementations returning void. Strings cross the
 * boundary as BSTRs.
 */
namespace CASHIERSLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with FCanCreate lets `new MicrelecOPOSClass()` create the native object through
    /// COM activation with this GUID; ClassInterfaceType.None means no class interface is
    /// generated, so clients see only the listed interfaces.
    /// </summary>
    [ComImport, Guid("AA602117-67A5-4B4A-A667-463DC14453EE"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class MicrelecOPOSClass : ICashier, MicrelecOPOS, ICashierCfg
    {
        /// <summary>
        /// InternalCall on a ComImport class makes the runtime route the call to the native object;
        /// DispId 1 is the dispatch number a late-bound caller uses, and the int result comes from
        /// the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern int OpenDrawer();
        /// <summary>
        /// Quantity, price and both discount values are doubles while the department is an int;
        /// nothing is converted or checked here before the call.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PrintProduct([In, MarshalAs(UnmanagedType.BStr)] string ProdDescription, [In] double quant, [In] double Price, [In] int depart, [In] double DiscPercent, [In] double DiscPrice, [In, MarshalAs(UnmanagedType.BStr)] string ProductCode);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetFooter([In, MarshalAs(UnmanagedType.BStr)] string aFooter, [In] int printMode, [In] int line);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int Total([In] int PaymentMethod);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetProdDescrProdPrice([In] int codeNum, [In, MarshalAs(UnmanagedType.BStr)] string ProdDescr, [In] int ProdPrice);
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int AdjustProd2Section([In] int prodCodeNum, [In] int secNum);
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetEventPublisher([In, MarshalAs(UnmanagedType.Interface)] ICashRegisterEventPubl TheEventPublisher);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        public virtual extern void Close();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern int ProgramVat([In] int VatNum, [In] double VatPercent);
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ArgForProdID([In, MarshalAs(UnmanagedType.BStr)] string ProductID, [In, MarshalAs(UnmanagedType.BStr)] string Description, [In] double Price, [In] int DepartmentID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
        public virtual extern int LockKeyboard([In] int @lock);
        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetDiscount([In] double perc, [In] double amount, [In] int Receipt);
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ArgForClientID([In, MarshalAs(UnmanagedType.BStr)] string ClientName, [In, MarshalAs(UnmanagedType.BStr)] string ClientID);
        [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DisplayString([In, MarshalAs(UnmanagedType.BStr)] string Message, [In] int DisplayRow, [In] int ClientDisplay);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)]
        public virtual extern void OpenTable([In] int TableNumber);
        [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CloseTable([In] int TableNumber);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)]
        public virtual extern int TotalOnTable([In] int PaymentMethod, [In] int TableNumber);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)]
        public virtual extern void TransferTable([In] int SourceTable, [In] int DestinationTable);
        /// <summary>
        /// This hides object.GetType(): on a reference typed as this class, GetType() returns the
        /// native string, not a System.Type, so cast to object first to get the runtime type.
        /// </summary>
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetType();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int UnLock([In, MarshalAs(UnmanagedType.BStr)] string LockKey);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern int ProgramPayment([In] int ExchbuttonNum, [In, MarshalAs(UnmanagedType.BStr)] string ExchButDescription);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int ProgramSection([In, MarshalAs(UnmanagedType.BStr)] string SectionDescription, [In] int SectionPrice, [In] int AmountLimit, [In] int FipiaNum, [In] int SectionNum);
        /// <summary>
        /// Parity and FlowControl are enums whose type library names are kept by ComAliasName;
        /// StopBits is a double, so a non-integer value passes through unchanged.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetCashierTo([In, MarshalAs(UnmanagedType.BStr)] string commPort, [In] int BitPerSecont, [In] int DataBit, [In, ComAliasName("CASHIERSLib.ParityCheckChoice")] ParityCheckChoice Parity, [In] double StopBits, [In, ComAliasName("CASHIERSLib.FlowControlChoice")] FlowControlChoice FlowControl);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern int Cancel();
        /// <summary>
        /// Returns uint, unlike the other int-returning members. The ICashierCfg SetHeader further
        /// down is a separate void member, so which one runs depends on the static type of the
        /// reference.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint SetHeader([In, MarshalAs(UnmanagedType.BStr)] string aHeader, [In] int printMode, [In] int line);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int Subtotal();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern int PrintDailyBalance();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UploadProduct([In] int codeNum, [In, MarshalAs(UnmanagedType.BStr)] string ProdDescr, [In] int ProdPrice);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSerialNumber();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int IsLocked();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetRegistrationKey();
        /// <summary>
        /// The Guid is marshalled by value as its 16-byte structure.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InvoiceActivation([In] Guid InvoiceKey);
        /// <summary>
        /// Reached only through an ICashierCfg reference; it returns void, unlike the public
        /// SetHeader, so callers on this path get no result value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICashierCfg.SetHeader([In, MarshalAs(UnmanagedType.BStr)] string aHeader, [In] int printMode, [In] int line);
        /// <summary>
        /// Takes both a COM port name and a network address next to the serial settings; both
        /// strings are passed as BSTRs, and the serial parameters mirror those of SetCashierTo.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OpenPort([In, MarshalAs(UnmanagedType.BStr)] string ComPort, [In, MarshalAs(UnmanagedType.BStr)] string NetAddress, [In] int BitPerSecont, [In] int DataBit, [In, ComAliasName("CASHIERSLib.ParityCheckChoice")] ParityCheckChoice Parity, [In] double StopBits, [In, ComAliasName("CASHIERSLib.FlowControlChoice")] FlowControlChoice FlowControl);
        /// <summary>
        /// Same pattern as SetHeader: an ICashierCfg-only void counterpart of the public
        /// int-returning ProgramPayment.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICashierCfg.ProgramPayment([In] int ExchbuttonNum, [In, MarshalAs(UnmanagedType.BStr)] string ExchButDescription);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICashierCfg.ProgramSection([In, MarshalAs(UnmanagedType.BStr)] string SectionDescription, [In] int SectionPrice, [In] int AmountLimit, [In] int FipiaNum, [In] int SectionNum);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICashierCfg.ProgramVat([In] int VatNum, [In] double VatPercent);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICashierCfg.SetFooter([In, MarshalAs(UnmanagedType.BStr)] string aFooter, [In] int printMode, [In] int line);
        /// <summary>
        /// Calls to Close through ICashierCfg bind to this explicit member rather than to the
        /// public Close.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICashierCfg.Close();
    }
}
