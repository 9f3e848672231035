/*
 * Declares the managed view of the Windows Task Scheduler 1.0 work-item COM interface, through
 * which one scheduled task's triggers, run times, command line, account and retry settings are
 * read and written. Each method is marked PreserveSig, so it returns the native HRESULT as an
 * HResult value instead of throwing, and callers must check it. Strings and buffers that come back
 * are returned as raw IntPtr values, which leaves converting them and releasing the native memory
 * to the caller. The trigger objects handed out here are the ITaskTrigger instances declared
 * alongside.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using MusicExtractor.Unmanaged;
using MusicExtractor.Unmanaged.ComHelpers;

namespace MusicExtractor.TaskSchedulers.Interop {

    /// <summary>
    /// Calls on an IUnknown-based interface dispatch by vtable position, so these methods must stay
    /// in exactly this order; adding, removing or reordering one would call the wrong native slot.
    /// CoClass lets new ITask() create a TaskClass instance.
    /// </summary>
    [
        ComImport,
        CoClass(typeof(TaskClass)),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
        Guid("148BD524-A2AB-11CE-B11F-00AA00530503")
    ]
    internal interface ITask
    {
        /// <summary>
        /// Returns both the new trigger object and its index, and that index is the same 16-bit
        /// value that DeleteTrigger, GetTrigger and GetTriggerString take.
        /// </summary>
        [PreserveSig]
        HResult CreateTrigger ([MarshalAs(UnmanagedType.I2)] out Int16 newTriggerIndex, [MarshalAs(UnmanagedType.Interface)] out ITaskTrigger newTrigger);

        [PreserveSig]
        HResult DeleteTrigger ([MarshalAs(UnmanagedType.I2)] Int16 triggerIndex);

        /// <summary>
        /// Trigger counts and positions are 16-bit here, so they are limited to the Int16 range.
        /// </summary>
        [PreserveSig]
        HResult GetTriggerCount ([MarshalAs(UnmanagedType.I2)] out Int16 count);

        [PreserveSig]
        HResult GetTrigger ([MarshalAs(UnmanagedType.I2)] Int16 triggerIndex, [MarshalAs(UnmanagedType.Interface)] out ITaskTrigger trigger);

        [PreserveSig]
        HResult GetTriggerString ([MarshalAs(UnmanagedType.I2)] Int16 triggerIndex, [MarshalAs(UnmanagedType.SysInt)] out IntPtr triggerDescription);

        /// <summary>
        /// begin and end are passed as pointers to SystemTimeClass objects. count goes in with the
        /// caller's value and comes back with the native result, and taskTimes receives a native
        /// array that the caller must read and free.
        /// </summary>
        [PreserveSig]
        HResult GetRunTimes (
            [In,MarshalAs(UnmanagedType.LPStruct)] SystemTimeClass begin,
            [In,MarshalAs(UnmanagedType.LPStruct)] SystemTimeClass end,
            [In,Out,MarshalAs(UnmanagedType.I2)] ref Int16 count,
            [MarshalAs(UnmanagedType.SysInt)] out IntPtr taskTimes);

        /// <summary>
        /// The [Out] class parameter must be an instance the caller has already created; native
        /// code fills it and the marshaler copies the fields back into that object.
        /// </summary>
        [PreserveSig]
        HResult GetNextRunTime ([Out,MarshalAs(UnmanagedType.LPStruct)] SystemTimeClass nextRunTime);

        [PreserveSig]
        HResult SetIdleWait([MarshalAs(UnmanagedType.I2)] Int16 idleMinutes, [MarshalAs(UnmanagedType.I2)] Int16 deadlineMinutes);

        [PreserveSig]
        HResult GetIdleWait([MarshalAs(UnmanagedType.I2)] out Int16 idleMinutes, [MarshalAs(UnmanagedType.I2)] out Int16 deadlineMinutes);

        [PreserveSig]
        HResult Run ();

        [PreserveSig]
        HResult Terminate ();

        [PreserveSig]
        HResult EditWorkItem ([MarshalAs(UnmanagedType.SysInt)] IntPtr parentWindow, [MarshalAs(UnmanagedType.I4)] Int32 reserved);

        [PreserveSig]
        HResult GetMostRecentRunTime ([Out,MarshalAs(UnmanagedType.LPStruct)] SystemTimeClass lastRunTime);

        [PreserveSig]
        HResult GetStatus ([MarshalAs(UnmanagedType.I4)] out TaskStatus status);

        [PreserveSig]
        HResult GetExitCode ([MarshalAs(UnmanagedType.I4)] out Int32 exitCode);

        [PreserveSig]
        HResult SetComment ([MarshalAs(UnmanagedType.LPWStr)] String comment);

        [PreserveSig]
        HResult GetComment ([MarshalAs(UnmanagedType.SysInt)] out IntPtr comment);

        [PreserveSig]
        HResult SetCreator ([MarshalAs(UnmanagedType.LPWStr)] String creator);

        [PreserveSig]
        HResult GetCreator ([MarshalAs(UnmanagedType.SysInt)] out IntPtr creator);

        /// <summary>
        /// dataSize tells native code how many bytes to read from data, so it must not exceed
        /// data.Length.
        /// </summary>
        [PreserveSig]
        HResult SetWorkItemData ([MarshalAs(UnmanagedType.I2)] Int16 dataSize, [In,MarshalAs(UnmanagedType.LPArray)] byte[] data);

        [PreserveSig]
        HResult GetWorkItemData ([MarshalAs(UnmanagedType.I2)] out Int16 dataSize, [MarshalAs(UnmanagedType.SysInt)] out IntPtr data);

        [PreserveSig]
        HResult SetErrorRetryCount ([MarshalAs(UnmanagedType.I2)] Int16 retryCount);

        [PreserveSig]
        HResult GetErrorRetryCount ([MarshalAs(UnmanagedType.I2)] out Int16 retryCount);

        [PreserveSig]
        HResult SetErrorRetryInterval ([MarshalAs(UnmanagedType.I2)] Int16 retryInterval);

        [PreserveSig]
        HResult GetErrorRetryInterval ([MarshalAs(UnmanagedType.I2)] out Int16 retryInterval);

        /// <summary>
        /// SetFlags and SetTaskFlags sit in separate slots and are not interchangeable; this one
        /// takes the typed TaskFlags value.
        /// </summary>
        [PreserveSig]
        HResult SetFlags ([MarshalAs(UnmanagedType.I4)] TaskFlags flags);

        [PreserveSig]
        HResult GetFlags ([MarshalAs(UnmanagedType.I4)] out TaskFlags flags);

        [PreserveSig]
        HResult SetAccountInformation ([MarshalAs(UnmanagedType.LPWStr)] String accountName, [MarshalAs(UnmanagedType.LPWStr)] String password);

        [PreserveSig]
        HResult GetAccountInformation ([MarshalAs(UnmanagedType.SysInt)] out IntPtr accountName);

        [PreserveSig]
        HResult SetApplicationName ([MarshalAs(UnmanagedType.LPWStr)] String appName);

        [PreserveSig]
        HResult GetApplicationName ([MarshalAs(UnmanagedType.SysInt)] out IntPtr appName);

        [PreserveSig]
        HResult SetParameters ([MarshalAs(UnmanagedType.LPWStr)] String parameters);

        [PreserveSig]
        HResult GetParameters ([MarshalAs(UnmanagedType.SysInt)] out IntPtr parameters);

        [PreserveSig]
        HResult SetWorkingDirectory ([MarshalAs(UnmanagedType.LPWStr)] String workingDirectory);

        [PreserveSig]
        HResult GetWorkingDirectory ([MarshalAs(UnmanagedType.SysInt)] out IntPtr workingDirectory);

        /// <summary>
        /// ProcessPriorityClass values are the Win32 priority class constants, so the enum passes
        /// through unchanged as a 32-bit integer.
        /// </summary>
        [PreserveSig]
        HResult SetPriority ([MarshalAs(UnmanagedType.I4)] System.Diagnostics.ProcessPriorityClass priority);

        [PreserveSig]
        HResult GetPriority ([MarshalAs(UnmanagedType.I4)] out System.Diagnostics.ProcessPriorityClass priority);

        [PreserveSig]
        HResult SetTaskFlags ([MarshalAs(UnmanagedType.I4)] Int32 taskFlags);

        [PreserveSig]
        HResult GetTaskFlags ([MarshalAs(UnmanagedType.I4)] out Int32 taskFlags);

        [PreserveSig]
        HResult SetMaxRunTime ([MarshalAs(UnmanagedType.I4)] Int32 maxRunTime);

        [PreserveSig]
        HResult GetMaxRunTime ([MarshalAs(UnmanagedType.I4)] out Int32 maxRunTime);
    }
}
