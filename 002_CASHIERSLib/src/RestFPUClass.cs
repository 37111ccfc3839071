/*
 * Exposes a second COM cash-register coclass to managed code: new RestFPUClass() asks COM to
 * create the object whose CLSID is in the Guid attribute, and every member is an extern runtime
 * stub forwarded to that object. It implements IRestFPU and RestFPU in addition to ICashier,
 * ICashierCfg and ILockDevice, with the same member signatures as MrsPosClass. Paired public and
 * explicit ICashierCfg or ILockDevice members mean the reference type chosen by the caller decides
 * which signature and return value applies. No member declares a DispId here.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using SOFTWARELOCKERLib;

namespace CASHIERSLib
{
    /// <summary>
    /// FCanCreate marks the coclass as creatable, and ClassInterface None suppresses a generated
    /// class interface, so callers use one of the five interfaces listed below.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("67EA1492-019B-4CFD-8657-9C44D4378655")]
    public class RestFPUClass : IRestFPU,
                                        RestFPU,
                                        ICashier,
                                        ICashierCfg,
                                        ILockDevice
    {
        /// <summary>
        /// Each InternalCall Runtime method has no managed body; the runtime forwards the call and
        /// returns the COM result, here an int.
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
        /// SetHeader returns uint here, while the explicit ICashierCfg.SetHeader further down
        /// returns void.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern uint SetHeader([In][MarshalAs(UnmanagedType.BStr)] string aHeader, [In] int printMode, [In] int line);
        
        /// <summary>
        /// Parity goes across as its integer value (ParityNone is 3) and StopBits as a double so
        /// that fractional settings such as 1.5 fit; ComAliasName only records the type-library
        /// alias names.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int SetCashierTo([In][MarshalAs(UnmanagedType.BStr)] string commPort, [In] int BitPerSecont, [In] int DataBit, [In][ComAliasName("CASHIERSLib.ParityCheckChoice")] ParityCheckChoice Parity, [In] double StopBits, [In][ComAliasName("CASHIERSLib.FlowControlChoice")] FlowControlChoice FlowControl);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int ProgramPayment([In] int ExchbuttonNum, [In][MarshalAs(UnmanagedType.BStr)] string ExchButDescription);
        
        /// <summary>
        /// SectionPrice and AmountLimit are ints, unlike the double prices PrintProduct takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int ProgramSection([In][MarshalAs(UnmanagedType.BStr)] string SectionDescription, [In] int SectionPrice, [In] int AmountLimit, [In] int FipiaNum, [In] int SectionNum);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int ProgramVat([In] int VatNum, [In] double VatPercent);
        
        /// <summary>
        /// Quantity, price and discount values are doubles, and ProductCode is a string rather than
        /// a numeric code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int PrintProduct([In][MarshalAs(UnmanagedType.BStr)] string ProdDescription, [In] double quant, [In] double Price, [In] int depart, [In] double DiscPercent, [In] double DiscPrice, [In][MarshalAs(UnmanagedType.BStr)] string ProductCode);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int SetFooter([In][MarshalAs(UnmanagedType.BStr)] string aFooter, [In] int printMode, [In] int line);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int Total([In] int PaymentMethod);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int SetProdDescrProdPrice([In] int codeNum, [In][MarshalAs(UnmanagedType.BStr)] string ProdDescr, [In] int ProdPrice);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int AdjustProd2Section([In] int prodCodeNum, [In] int secNum);
        
        /// <summary>
        /// The publisher is marshaled as a COM interface pointer (UnmanagedType.Interface).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetEventPublisher([In][MarshalAs(UnmanagedType.Interface)] ICashRegisterEventPubl TheEventPublisher);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Close();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ArgForProdID([In][MarshalAs(UnmanagedType.BStr)] string ProductID, [In][MarshalAs(UnmanagedType.BStr)] string Description, [In] double Price, [In] int DepartmentID);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int LockKeyboard([In] int @lock);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int SetDiscount([In] double perc, [In] double amount, [In] int Receipt);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ArgForClientID([In][MarshalAs(UnmanagedType.BStr)] string ClientName, [In][MarshalAs(UnmanagedType.BStr)] string ClientID);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DisplayString([In][MarshalAs(UnmanagedType.BStr)] string Message, [In] int DisplayRow, [In] int ClientDisplay);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OpenTable([In] int TableNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CloseTable([In] int TableNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int TotalOnTable([In] int PaymentMethod, [In] int TableNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void TransferTable([In] int SourceTable, [In] int DestinationTable);
        
        /// <summary>
        /// Hides object.GetType(): on a RestFPUClass reference this returns a COM string, so the
        /// runtime System.Type needs a call through an object-typed reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetType();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int UnLock([In][MarshalAs(UnmanagedType.BStr)] string LockKey);
        
        /// <summary>
        /// This explicit implementation is used only through an ICashierCfg reference and returns
        /// void; the class-level SetHeader returns uint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void ICashierCfg.SetHeader([In][MarshalAs(UnmanagedType.BStr)] string aHeader, [In] int printMode, [In] int line);
        
        /// <summary>
        /// OpenPort takes a network address besides the port and serial settings; it returns void,
        /// so any failure can appear only as an exception from a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OpenPort([In][MarshalAs(UnmanagedType.BStr)] string ComPort, [In][MarshalAs(UnmanagedType.BStr)] string NetAddress, [In] int BitPerSecont, [In] int DataBit, [In][ComAliasName("CASHIERSLib.ParityCheckChoice")] ParityCheckChoice Parity, [In] double StopBits, [In][ComAliasName("CASHIERSLib.FlowControlChoice")] FlowControlChoice FlowControl);
        
        /// <summary>
        /// This and the next three explicit ICashierCfg members return void, unlike the
        /// int-returning public methods they mirror.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void ICashierCfg.ProgramPayment([In] int ExchbuttonNum, [In][MarshalAs(UnmanagedType.BStr)] string ExchButDescription);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void ICashierCfg.ProgramSection([In][MarshalAs(UnmanagedType.BStr)] string SectionDescription, [In] int SectionPrice, [In] int AmountLimit, [In] int FipiaNum, [In] int SectionNum);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void ICashierCfg.ProgramVat([In] int VatNum, [In] double VatPercent);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void ICashierCfg.SetFooter([In][MarshalAs(UnmanagedType.BStr)] string aFooter, [In] int printMode, [In] int line);
        
        /// <summary>
        /// Takes the same code, description and integer price as SetProdDescrProdPrice, but returns
        /// no status.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void UploadProduct([In] int codeNum, [In][MarshalAs(UnmanagedType.BStr)] string ProdDescr, [In] int ProdPrice);
        
        /// <summary>
        /// Runs only through an ICashierCfg reference; the public Close above is chosen for other
        /// callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void ICashierCfg.Close();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSerialNumber();
        
        /// <summary>
        /// Returns an int rather than a bool, and the meaning of its values is not defined here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int IsLocked();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetRegistrationKey();
        
        /// <summary>
        /// InvoiceKey is passed by value as a 16-byte GUID structure.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void InvoiceActivation([In] Guid InvoiceKey);
        
        /// <summary>
        /// The explicit ILockDevice version is picked only when the object is held as ILockDevice;
        /// both versions return a BSTR marshaled into a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        extern string ILockDevice.GetSerialNumber();
    }
}
