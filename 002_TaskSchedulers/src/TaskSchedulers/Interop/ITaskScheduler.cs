/*
 * Declares the scheduler-level COM interface used to pick a target computer and to enumerate,
 * open, create, add, delete and type-check named work items; through CoClass, new ITaskScheduler()
 * creates a TaskSchedulerClass. Like ITask, it returns HResult values instead of throwing, and its
 * methods must keep their vtable order.
 */
using MusicExtractor.Unmanaged.ComHelpers;
using System;
using System.Runtime.InteropServices;

namespace MusicExtractor.TaskSchedulers.Interop {
    [
        ComImport,
        CoClass(typeof(TaskSchedulerClass)),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
        Guid("148BD527-A2AB-11CE-B11F-00AA00530503")
    ]
    internal interface ITaskScheduler
    {
        [PreserveSig]
        HResult SetTargetComputer ([MarshalAs(UnmanagedType.LPWStr)] String name);

        [PreserveSig]
        HResult GetTargetComputer ([MarshalAs(UnmanagedType.SysInt)] out IntPtr name);

        [PreserveSig]
        HResult Enum ([MarshalAs(UnmanagedType.Interface)] out IEnumWorkItems items);

        /// <summary>
        /// riid is the interface ID requested from native code, and the result is typed ITask, so
        /// riid must name ITask or the returned pointer will not match this declaration.
        /// </summary>
        [PreserveSig]
        HResult Activate (
            [MarshalAs(UnmanagedType.LPWStr)] String name,
            [In,MarshalAs(UnmanagedType.Struct)] ref Guid riid,
            [MarshalAs(UnmanagedType.Interface)] out ITask activated);

        [PreserveSig]
        HResult Delete ([MarshalAs(UnmanagedType.LPWStr)] String name);

        [PreserveSig]
        HResult NewWorkItem (
            [MarshalAs(UnmanagedType.LPWStr)] String taskName,
            [In,MarshalAs(UnmanagedType.Struct)] ref Guid clsid,
            [In,MarshalAs(UnmanagedType.Struct)] ref Guid riid,
            [MarshalAs(UnmanagedType.Interface)] out ITask activated);

        [PreserveSig]
        HResult AddWorkItem ([MarshalAs(UnmanagedType.LPWStr)] String taskName, [MarshalAs(UnmanagedType.Interface)] ITask workItem);

        [PreserveSig]
        HResult IsOfType([MarshalAs(UnmanagedType.LPWStr)] String name, [In,MarshalAs(UnmanagedType.Struct)] ref Guid riid);
    }
}
