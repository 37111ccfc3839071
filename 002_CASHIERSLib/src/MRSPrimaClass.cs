/*
 * Binds managed code to a creatable COM class that carries lock, configuration and cashier
 * operations for one device. Creating an instance with new asks COM for the object registered
 * under the class Guid. The runtime supplies the body of every extern member by forwarding the
 * call to that object through the interface the member belongs to. ICashierCfg and ICashier share
 * several member names, some with different return types. The class gives one set as public
 * members and the other as explicit interface implementations, so the result depends on the
 * reference type used. With no class interface generated, COM clients see only the listed
 * interfaces.
 */
namespace CASHIERSLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///The MRSPrimaClass class implements the ICashier interface.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("A2640126-4D1D-42A3-8554-CD36D597CB38")]
    public class MRSPrimaClass : SOFTWARELOCKERLib.ILockDevice, MRSPrima, ICashierCfg, ICashier
    {
        
        /// <summary>
        /// This public GetSerialNumber answers direct calls on the class and calls through any
        /// listed interface with this signature except ICashierCfg. ICashierCfg calls go to the
        /// explicit member further down.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSerialNumber();
        
        /// <summary>
        /// Returns the int the COM object produces, without interpretation by this class; the key
        /// string is sent as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int UnLock([In, MarshalAs(UnmanagedType.BStr)] string LockKey);
        
        /// <summary>
        /// This void SetHeader matches ICashierCfg.SetHeader and also answers direct calls on the
        /// class. A call through an ICashier reference reaches the explicit uint-returning version
        /// instead, so code that needs that value must cast to ICashier first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetHeader([In, MarshalAs(UnmanagedType.BStr)] string aHeader, [In] int printMode, [In] int line);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OpenPort([In, MarshalAs(UnmanagedType.BStr)] string ComPort, [In, MarshalAs(UnmanagedType.BStr)] string NetAddress, [In] int BitPerSecont, [In] int DataBit, [In, ComAliasName("CASHIERSLib.ParityCheckChoice")] ParityCheckChoice Parity, [In] double StopBits, [In, ComAliasName("CASHIERSLib.FlowControlChoice")] FlowControlChoice FlowControl);
        
        /// <summary>
        /// ProgramPayment, ProgramSection, ProgramVat and SetFooter split the same way as
        /// SetHeader: these public forms return nothing, while the ICashier forms below return an
        /// int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ProgramPayment([In] int ExchbuttonNum, [In, MarshalAs(UnmanagedType.BStr)] string ExchButDescription);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ProgramSection([In, MarshalAs(UnmanagedType.BStr)] string SectionDescription, [In] int SectionPrice, [In] int AmountLimit, [In] int FipiaNum, [In] int SectionNum);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ProgramVat([In] int VatNum, [In] double VatPercent);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetFooter([In, MarshalAs(UnmanagedType.BStr)] string aFooter, [In] int printMode, [In] int line);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void UploadProduct([In] int codeNum, [In, MarshalAs(UnmanagedType.BStr)] string ProdDescr, [In] int ProdPrice);
        
        /// <summary>
        /// Public Close serves ICashierCfg and direct calls. ICashier.Close has its own explicit
        /// entry, so which COM method runs depends on the reference type, even though both return
        /// void.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Close();
        
        /// <summary>
        /// Explicit ICashierCfg copy of GetSerialNumber, reached only through an ICashierCfg
        /// reference, and a separate entry from the public one above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        extern string CASHIERSLib.ICashierCfg.GetSerialNumber();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int IsLocked();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetRegistrationKey();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void InvoiceActivation([In] System.Guid InvoiceKey);
        
        /// <summary>
        /// OpenDrawer, Cancel, PrintDailyBalance and Subtotal take no arguments and hand back the
        /// int the COM object returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int OpenDrawer();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int Cancel();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int PrintDailyBalance();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int Subtotal();
        
        /// <summary>
        /// Reached only through an ICashier reference. It returns a uint, unlike the void public
        /// SetHeader, so the two must stay separate members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern uint CASHIERSLib.ICashier.SetHeader([In, MarshalAs(UnmanagedType.BStr)] string aHeader, [In] int printMode, [In] int line);
        
        /// <summary>
        /// Takes the same serial settings as OpenPort without the network address, and returns an
        /// int instead of nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int SetCashierTo([In, MarshalAs(UnmanagedType.BStr)] string commPort, [In] int BitPerSecont, [In] int DataBit, [In, ComAliasName("CASHIERSLib.ParityCheckChoice")] ParityCheckChoice Parity, [In] double StopBits, [In, ComAliasName("CASHIERSLib.FlowControlChoice")] FlowControlChoice FlowControl);
        
        /// <summary>
        /// These explicit ICashier members return an int that the public void forms of the same
        /// names do not expose; callers needing it must hold an ICashier reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern int CASHIERSLib.ICashier.ProgramPayment([In] int ExchbuttonNum, [In, MarshalAs(UnmanagedType.BStr)] string ExchButDescription);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern int CASHIERSLib.ICashier.ProgramSection([In, MarshalAs(UnmanagedType.BStr)] string SectionDescription, [In] int SectionPrice, [In] int AmountLimit, [In] int FipiaNum, [In] int SectionNum);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern int CASHIERSLib.ICashier.ProgramVat([In] int VatNum, [In] double VatPercent);
        
        /// <summary>
        /// Quantity, price and both discount values travel as doubles, depart as an int and
        /// ProductCode as a BSTR. This class does no rounding or checking of them itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int PrintProduct([In, MarshalAs(UnmanagedType.BStr)] string ProdDescription, [In] double quant, [In] double Price, [In] int depart, [In] double DiscPercent, [In] double DiscPrice, [In, MarshalAs(UnmanagedType.BStr)] string ProductCode);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern int CASHIERSLib.ICashier.SetFooter([In, MarshalAs(UnmanagedType.BStr)] string aFooter, [In] int printMode, [In] int line);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int Total([In] int PaymentMethod);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int SetProdDescrProdPrice([In] int codeNum, [In, MarshalAs(UnmanagedType.BStr)] string ProdDescr, [In] int ProdPrice);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int AdjustProd2Section([In] int prodCodeNum, [In] int secNum);
        
        /// <summary>
        /// Passes the publisher as a COM interface pointer, so the COM side sees whatever
        /// implements ICashRegisterEventPubl only through that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetEventPublisher([In, MarshalAs(UnmanagedType.Interface)] CASHIERSLib.ICashRegisterEventPubl TheEventPublisher);
        
        /// <summary>
        /// Explicit ICashier.Close, a separate entry from the public Close that ICashierCfg and
        /// direct calls use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void CASHIERSLib.ICashier.Close();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ArgForProdID([In, MarshalAs(UnmanagedType.BStr)] string ProductID, [In, MarshalAs(UnmanagedType.BStr)] string Description, [In] double Price, [In] int DepartmentID);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int LockKeyboard([In] int @lock);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int SetDiscount([In] double perc, [In] double amount, [In] int Receipt);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ArgForClientID([In, MarshalAs(UnmanagedType.BStr)] string ClientName, [In, MarshalAs(UnmanagedType.BStr)] string ClientID);
        
        /// <summary>
        /// Like ArgForClientID above, DisplayString returns nothing, so a failure can reach the
        /// caller only as an exception from the COM call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DisplayString([In, MarshalAs(UnmanagedType.BStr)] string Message, [In] int DisplayRow, [In] int ClientDisplay);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OpenTable([In] int TableNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CloseTable([In] int TableNumber);
        
        /// <summary>
        /// Takes the same PaymentMethod argument as Total plus a TableNumber, and like Total
        /// returns an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int TotalOnTable([In] int PaymentMethod, [In] int TableNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void TransferTable([In] int SourceTable, [In] int DestinationTable);
        
        /// <summary>
        /// This string-returning GetType hides object.GetType. On an MRSPrimaClass reference it
        /// calls the COM member and yields a string; after a cast to object, the call yields
        /// System.Type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetType();
    }
}
