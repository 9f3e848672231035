/*
 * Declares the COM interface for a single task trigger. It has no CoClass, so instances come from
 * ITask.CreateTrigger or GetTrigger rather than new, and its GetTrigger fills a TaskTrigger object
 * that the caller has already created.
 */
using MusicExtractor.Unmanaged.ComHelpers;
using System;
using System.Runtime.InteropServices;

namespace MusicExtractor.TaskSchedulers.Interop {
    [
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
        Guid("148BD52B-A2AB-11CE-B11F-00AA00530503")
    ]
    internal interface ITaskTrigger
    {
        [PreserveSig]
        HResult SetTrigger ([In,MarshalAs(UnmanagedType.LPStruct)] TaskTrigger trigger);

        [PreserveSig]
        HResult GetTrigger ([Out,MarshalAs(UnmanagedType.LPStruct)] TaskTrigger trigger);

        [PreserveSig]
        HResult GetTriggerString ([MarshalAs(UnmanagedType.SysInt)] out IntPtr trigger);
    }
}
