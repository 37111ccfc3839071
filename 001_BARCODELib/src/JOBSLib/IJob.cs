/*
 * Imports a dual COM job interface whose Run and Stop are bound late through dispatch ids 1 and 2.
 */
using System;
using System.Runtime.InteropServices;

namespace JOBSLib
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("C48D96ED-A6CC-448C-A61B-F1F646EE3BFE")]
    public interface IJob
    {
        [DispId(1)]
        void Run();
        [DispId(2)]
        void Stop();
    }
}
