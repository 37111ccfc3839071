/*
 * Declares COM interop bindings for a barcode component. BarReaderClass starts and stops a reader
 * and reports each code it reads through EventBarCode. BarCodeFormulaClass takes a scanned string
 * and returns its price, quantity and item code. BarCodeFormulaFactoryClass stores and queries
 * formula objects, and BracodeDBInitiatorClass runs as a job. A C# handler added to a reader goes
 * through IDBarcodeClient_EventProvider. The provider connects one sink helper per handler to the
 * reader's connection point, and the COM object then calls that sink, which forwards the code to
 * the handler.
 */
namespace BARCODELib
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Calls go through IDispatch by DispId. Results marked UnmanagedType.Error come back as
	/// integer error codes.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("787A25F5-CF2C-4F4F-B39A-AE117D99D703")]
	public interface IBarCodeFormula : PRESISTENTCOMLib.ISharePersistObj
	{
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.Error)]
		int LockForDelete();
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Error)]
		int UnlockForDelete();
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Error)]
		int Update();
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetObjectType();
		[DispId(5)]
		int Delete([In] int IgnoreRefIntgr);
		[DispId(6)]
		void Refresh();
		/// <summary>
		/// GetPrice, GetQuantity and GetItemCode each take the raw scanned text as a BSTR.
		/// </summary>
		[DispId(9)]
		double GetPrice([In, MarshalAs(UnmanagedType.BStr)] string theBarCode);
		[DispId(10)]
		double GetQuantity([In, MarshalAs(UnmanagedType.BStr)] string theBarCode);
		[DispId(11)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetItemCode([In, MarshalAs(UnmanagedType.BStr)] string theBarCode);
	}

	/// <summary>
	/// Shares IBarCodeFormula's GUID, and its CoClass attribute makes "new BarCodeFormula()" create
	/// a BarCodeFormulaClass instance.
	/// </summary>
	[ComImport]
	[CoClass(typeof(BarCodeFormulaClass))]
	[Guid("787A25F5-CF2C-4F4F-B39A-AE117D99D703")]
	public interface BarCodeFormula : IBarCodeFormula
	{
	}

	/// <summary>
	/// Through the CoClass attribute, "new BarCodeFormulaFactory()" creates a
	/// BarCodeFormulaFactoryClass, typed as IPsetItemsControl.
	/// </summary>
	[ComImport]
	[CoClass(typeof(BarCodeFormulaFactoryClass))]
	[Guid("C03204D1-E34C-464A-B174-2BB0E6259F49")]
	public interface BarCodeFormulaFactory : PRESISTENTCOMLib.IPsetItemsControl
	{
	}

	/// <summary>
	/// Start and Stop take no arguments; scanned codes come back through the reader's event, not
	/// through return values.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("EA625FA6-50DB-462C-BD05-F1CCF698DA36")]
	public interface IBarReader
	{
		[DispId(1)]
		void Start();
		[DispId(2)]
		void Stop();
	}

	[ComImport]
	[CoClass(typeof(BarReaderClass))]
	[Guid("EA625FA6-50DB-462C-BD05-F1CCF698DA36")]
	public interface BarReader : IBarReader
	{
	}

	/// <summary>
	/// Its parameters match IDBarcodeClient.EventBarCode. The reader that produced the code is
	/// passed as a plain IUnknown object.
	/// </summary>
	[ComVisible(false)]
	public delegate void IDBarcodeClient_EventBarCodeEventHandler([In, MarshalAs(UnmanagedType.BStr)] string Barcode, [In, MarshalAs(UnmanagedType.IUnknown)] object BarReader);

	/// <summary>
	/// ComEventInterface routes C# "+=" and "-=" on a reader's EventBarCode to add_EventBarCode and
	/// remove_EventBarCode in IDBarcodeClient_EventProvider.
	/// </summary>
	[ComVisible(false)]
	[ComEventInterface(typeof(IDBarcodeClient), typeof(IDBarcodeClient_EventProvider))]
	public interface IDBarcodeClient_Event
	{
		[DispId(1)]
		void add_EventBarCode(IDBarcodeClient_EventBarCodeEventHandler RHS);
		[DispId(1)]
		void remove_EventBarCode(IDBarcodeClient_EventBarCodeEventHandler RHS);
	}

	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("9DE610D0-1157-4B5A-86E8-1773E38EF91D")]
	public interface IBarcodeClient
	{
		[DispId(1)]
		void EventBarCode([In, MarshalAs(UnmanagedType.BStr)] string Barcode, [In, MarshalAs(UnmanagedType.IUnknown)] object BarReader);
	}

	/// <summary>
	/// Dispatch-only outgoing interface that the sink helper implements, so the COM object can call
	/// back into managed code.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[Guid("DF198D0C-501F-47A7-8777-632E35C1A1A2")]
	public interface IDBarcodeClient
	{
		[DispId(1)]
		void EventBarCode([In, MarshalAs(UnmanagedType.BStr)] string Barcode, [In, MarshalAs(UnmanagedType.IUnknown)] object BarReader);
	}

	/// <summary>
	/// One instance exists per subscribed handler, and the COM object calls its EventBarCode
	/// directly.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class IDBarcodeClient_SinkHelper : IDBarcodeClient
	{

		/// <summary>
		/// Assigned only after Advise returns, so the null check in EventBarCode drops any event
		/// that arrives before then.
		/// </summary>
		public IDBarcodeClient_EventBarCodeEventHandler m_EventBarCodeDelegate;
		/// <summary>
		/// Cookie returned by Advise; remove_EventBarCode passes it to Unadvise to disconnect this
		/// sink.
		/// </summary>
		public int m_dwCookie;

		public void EventBarCode([In, MarshalAs(UnmanagedType.BStr)] string Barcode, [In, MarshalAs(UnmanagedType.IUnknown)] object BarReader)
		{
			if (m_EventBarCodeDelegate != null)
				m_EventBarCodeDelegate(Barcode, BarReader);

		}

		internal IDBarcodeClient_SinkHelper()
		{
			m_dwCookie = 0;
			m_EventBarCodeDelegate = null;
		}

	}

	/// <summary>
	/// Built around the reader's RCW. It connects lazily on the first subscription and keeps the
	/// sink list so each handler can be disconnected later.
	/// </summary>
	internal sealed class IDBarcodeClient_EventProvider : IDBarcodeClient_Event, IDisposable
	{

		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

		private System.Collections.ArrayList m_aEventSinkHelpers;

		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Looks up the connection point of IDBarcodeClient. If FindConnectionPoint throws,
		/// m_ConnectionPoint stays null and the next add_EventBarCode calls Init again.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp;
			Guid tmpguid = typeof(IDBarcodeClient).GUID;
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpguid, out tmp);
			this.m_ConnectionPoint = tmp;
			// A new list replaces the one set to null after the last handler was removed.
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Every call makes and advises a new sink, even for a handler already added. A handler
		/// added twice therefore runs twice per code and needs two removals.
		/// </summary>
		public void add_EventBarCode(IDBarcodeClient_EventBarCodeEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IDBarcodeClient_SinkHelper tmpEventSinkHelper = new IDBarcodeClient_SinkHelper();
				int tmp;
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out tmp);
				tmpEventSinkHelper.m_dwCookie = tmp;
				tmpEventSinkHelper.m_EventBarCodeDelegate = handler;
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			}
		}

		/// <summary>
		/// Disconnects only the first sink whose delegate equals handler. Removing a handler that
		/// was never added, or calling this before any add, does nothing.
		/// </summary>
		public void remove_EventBarCode(IDBarcodeClient_EventBarCodeEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int count;
					int i;
					count = m_aEventSinkHelpers.Count;
					for (i = 0; i < count; i++)
					{
						IDBarcodeClient_SinkHelper tmpSink;
						tmpSink = (IDBarcodeClient_SinkHelper)m_aEventSinkHelpers[i];
						if ((tmpSink.m_EventBarCodeDelegate != null) && (tmpSink.m_EventBarCodeDelegate.Equals(handler)))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
							// count was read before RemoveAt, so a value of 1 means the list is
							// now empty. Releasing the connection point and clearing both fields
							// makes the next add_EventBarCode call Init again.
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							// The loop must stop here because RemoveAt shifted the later items
							// down and count is now one too high.
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// The cast runs a QueryInterface on the COM object and throws InvalidCastException if it
		/// has no connection point container.
		/// </summary>
		public IDBarcodeClient_EventProvider(System.Object RCWObject)
		{
			this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)RCWObject;
		}

		/// <summary>
		/// Disconnects every sink still advised and releases the connection point.
		/// </summary>
		public void Dispose()
		{
			lock (this)
			{
				if (m_ConnectionPoint != null)
				{
					foreach (IDBarcodeClient_SinkHelper tmpSink in m_aEventSinkHelpers)
						m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
					Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			GC.SuppressFinalize(this);
		}

	}

	/// <summary>
	/// ComSourceInterfaces names IDBarcodeClient as the event source. The runtime binds the extern
	/// members to the COM object when they are called.
	/// </summary>
	[ComSourceInterfaces("BARCODELib.IDBarcodeClient\0\0")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("CB0BCB9C-E66B-4331-B7E1-C9E508AF26F1")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport()]
	public class BarReaderClass : IBarReader, BarReader, IDBarcodeClient_Event, IBarcodeClient
	{
		[DispId(1)]
		public virtual extern void Start();
		[DispId(2)]
		public virtual extern void Stop();
		public virtual extern void EventBarCode([In, MarshalAs(UnmanagedType.BStr)] string Barcode, [In, MarshalAs(UnmanagedType.IUnknown)] object BarReader);
		public virtual extern void add_EventBarCode(IDBarcodeClient_EventBarCodeEventHandler handler);
		public virtual extern void remove_EventBarCode(IDBarcodeClient_EventBarCodeEventHandler handler);
	}

	[ComImport]
	[CoClass(typeof(BracodeDBInitiatorClass))]
	[Guid("C48D96ED-A6CC-448C-A61B-F1F646EE3BFE")]
	public interface BracodeDBInitiator : JOBSLib.IJob
	{

	}

	/// <summary>
	/// Run and Stop come from JOBSLib.IJob; "new BracodeDBInitiator()" creates this class through
	/// its CoClass attribute.
	/// </summary>
	[ComImport]
	[Guid("A36C54EF-ECD9-432E-9A6A-0530720F5FA0")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class BracodeDBInitiatorClass : JOBSLib.IJob, BracodeDBInitiator
	{
		[DispId(1)]
		public virtual extern void Run();
		[DispId(2)]
		public virtual extern void Stop();
	}

	/// <summary>
	/// Adds IPSetObject persistence to the formula methods: loading and saving through a
	/// PropertiesSet, reference counting with AddPRef and ReducePRef, and attaching to an items
	/// control.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("8DAA97AA-1AF0-40F0-A157-8FF341C69F1D")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport()]
	public class BarCodeFormulaClass : IBarCodeFormula, BarCodeFormula, PRESISTENTCOMLib.IPSetObject
	{
		[return: MarshalAs(UnmanagedType.Error)]
		[DispId(1)]
		public virtual extern int LockForDelete();
		[return: MarshalAs(UnmanagedType.Error)]
		[DispId(2)]
		public virtual extern int UnlockForDelete();
		[return: MarshalAs(UnmanagedType.Error)]
		[DispId(3)]
		public virtual extern int Update();
		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(4)]
		public virtual extern object GetObjectType();
		[DispId(5)]
		public virtual extern int Delete([In] int IgnoreRefIntgr);
		[DispId(6)]
		public virtual extern void Refresh();
		[DispId(7)]
		public virtual extern string Name
		{ [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
		[DispId(9)]
		public virtual extern double GetPrice([In, MarshalAs(UnmanagedType.BStr)] string theBarCode);
		[DispId(10)]
		public virtual extern double GetQuantity([In, MarshalAs(UnmanagedType.BStr)] string theBarCode);
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(11)]
		public virtual extern string GetItemCode([In, MarshalAs(UnmanagedType.BStr)] string theBarCode);
		[return: MarshalAs(UnmanagedType.Error)]
		public virtual extern int LoadFromCursor([In, MarshalAs(UnmanagedType.Interface)] PRESISTENTCOMLib.PropertiesSet PropSet);
		[return: MarshalAs(UnmanagedType.Error)]
		public virtual extern int SaveToCursor([In, MarshalAs(UnmanagedType.Interface)] PRESISTENTCOMLib.PropertiesSet PropSet);
		public virtual extern void AddPRef();
		public virtual extern void ReducePRef();
		public virtual extern void AttachToPset([In, MarshalAs(UnmanagedType.Interface)] PRESISTENTCOMLib.IPsetItemsControl The_PSet);
		/// <summary>
		/// Both interfaces declare GetObjectType, so the IPSetObject version is implemented
		/// explicitly and stays apart from the public one.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Struct)]
		extern object PRESISTENTCOMLib.IPSetObject.GetObjectType();
		public virtual extern int IsDirty();
		public virtual extern int ObjDelete();
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetClassName();
		/// <summary>
		/// IntOID can only be read or set through an IPSetObject reference.
		/// </summary>
		extern int PRESISTENTCOMLib.IPSetObject.IntOID
		{ get; [param: In] set; }
		public virtual extern object GlobOID
		{ [return: MarshalAs(UnmanagedType.Struct)] get; }
	}

	/// <summary>
	/// Factory for formula objects. It exposes a connection string, builds objects from cursors,
	/// and offers lookup by OID, by IQuery or by query string.
	/// </summary>
	[ComImport]
	[Guid("012C2FEF-54F3-4350-887B-855E6E19FEDF")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class BarCodeFormulaFactoryClass : PRESISTENTCOMLib.IPsetItemsControl, BarCodeFormulaFactory, PRESISTENTCOMLib.IPersistentSet
	{
		[DispId(1)]
		public virtual extern void EndPsetItemSess([In] int ObjID);
		[DispId(2)]
		public virtual extern int Update([In, MarshalAs(UnmanagedType.Interface)] PRESISTENTCOMLib.ISharePersistObj The_PSetObject);
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetSourceID([In] int RefSourceID);
		[DispId(4)]
		public virtual extern int ImplThisInterface([In, MarshalAs(UnmanagedType.Struct)] object The_IID);
		[DispId(5)]
		public virtual extern void Register();
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetLoadAllQuery();
		[DispId(7)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetFactoryObjType();

		[DispId(8)]
		public virtual extern string ConnectionString
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(9)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern PRESISTENTCOMLib.ISharePersistObj InstObjFromCursor([In, MarshalAs(UnmanagedType.Interface)] PRESISTENTCOMLib.PropertiesSet The_PropSet);
		[DispId(10)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object GetSchemaRecordSet();
		/// <summary>
		/// Members without a DispId from here down belong to IPersistentSet; those above carry
		/// IPsetItemsControl's DispIds.
		/// </summary>
		public virtual extern int Add([In, MarshalAs(UnmanagedType.Interface)] PRESISTENTCOMLib.ISharePersistObj The_PSetObject);
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern PRESISTENTCOMLib.IPsetItemCol Seek([In, MarshalAs(UnmanagedType.Interface)] PRESISTENTCOMLib.IQuery pQuery);
		public virtual extern int GetCount();
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern PRESISTENTCOMLib.ISharePersistObj ReadObject([In] int theOID);
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern PRESISTENTCOMLib.IPsetItemCol GetPsetItemCol();
		public virtual extern int Delete([In, MarshalAs(UnmanagedType.Interface)] PRESISTENTCOMLib.ISharePersistObj The_PSetObject, [In] int IgnoreRefIntgr);
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern PRESISTENTCOMLib.IPsetItemCol StrSeek([In, MarshalAs(UnmanagedType.BStr)] string pQuery);
		public virtual extern void Refresh([In, MarshalAs(UnmanagedType.Interface)] PRESISTENTCOMLib.ISharePersistObj The_PSetObject);
	}
}
