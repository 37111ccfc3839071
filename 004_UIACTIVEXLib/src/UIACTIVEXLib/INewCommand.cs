/*
 * COM interface that configures a new-object command with dialog, class-factory and class
 * identifiers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace UIACTIVEXLib
{
    [Guid("F55320D8-89D4-4F65-B55A-7EABC7B19760")]
    [ComImport]
    public interface INewCommand
    {
        /// <summary>
        /// Each argument is marshalled as a VARIANT. RegisterMenu passes boxed Guid values.
        /// </summary>
        [DispId(3)]
        void SetNewCommandInfo([In, MarshalAs(UnmanagedType.Struct)] object The_DialogInfo, [In, MarshalAs(UnmanagedType.Struct)] object The_ClassFactory, [In, MarshalAs(UnmanagedType.Struct)] object The_ClassGUID);
    }
}
