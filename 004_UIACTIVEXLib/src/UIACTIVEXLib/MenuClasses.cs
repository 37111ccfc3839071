/*
 * Declares COM interfaces for the host's menu classes; each adds nothing to what it extends.
 * PopUpMenu also extends IComponent, and PopUpMenuFactory reuses the GUID of IPsetItemsControl.
 * None of them carries a CoClass attribute, so C# cannot create them with new. They serve only as
 * types that COM objects are cast to.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace UIACTIVEXLib
{
    // The coclass interfaces of the host's menu classes; each shares the GUID of its default interface.
    [Guid("9EBD8C43-C1B5-4D78-9F11-69D81CFA178C")]
    [ComImport]
    public interface PopUpMenu : IPopUpMenu, COMPOSITEINTRFLib.IComponent
    {
    }

    [Guid("C03204D1-E34C-464A-B174-2BB0E6259F49")]
    [ComImport]
    public interface PopUpMenuFactory : PRESISTENTCOMLib.IPsetItemsControl
    {
    }

    [Guid("092A3F66-A3D1-4E18-A285-E54CDE861BCA")]
    [ComImport]
    public interface MenuCommand : IMenuCommand
    {
    }

    [Guid("86D97107-6AF2-4934-AC79-8A048B278395")]
    [ComImport]
    public interface MenuCommandView : IMenuCommandView
    {
    }

    [Guid("F55320D8-89D4-4F65-B55A-7EABC7B19760")]
    [ComImport]
    public interface MenuCommandNew : INewCommand
    {
    }

    [Guid("E23DBFEC-D156-4CFD-A782-D570B884B16E")]
    [ComImport]
    public interface MenuCommandEdit : IMenuCommand
    {
    }
}
