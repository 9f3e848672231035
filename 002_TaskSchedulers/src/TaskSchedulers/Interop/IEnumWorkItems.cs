/*
 * Declares the managed view of a COM enumerator over scheduled work items. Because the interface
 * derives from IUnknown only, its four methods map to vtable slots in declaration order, so they
 * must not be reordered or have members inserted between them. Each returns its HRESULT as a value
 * instead of throwing.
 */
using System;
using System.Runtime.InteropServices;
using MusicExtractor.Unmanaged;
using ComHelpers = MusicExtractor.Unmanaged.ComHelpers;

namespace MusicExtractor.TaskSchedulers.Interop
{
    #region IEnumWorkItems

    /// <summary>
    /// Exposes methods that can be used to enumerate tasks.
    /// IEnumWorkItems インターフェイスには、タスクを列挙するために使用できるメソッドを使用できるようにします。
    /// 通常は、IEnumWorkItems をシステムが提供します。
    /// </summary>
    /// <remarks>
    /// IEnumWorkItems インターフェイスには、タスクを列挙するメソッドを使用できるようにします。
    /// リストの終りに、さらに要素が存在しないので、Next メソッドは、S_FALSE を返します。
    /// </remarks>
    [Guid("148BD528-A2AB-11CE-B11F-00AA00530503")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    interface IEnumWorkItems
    {
        /// <summary>
        /// fileNames and fetchedNumber are raw pointers, so the caller itself reads the returned
        /// names and the fetched count through unmanaged memory.
        /// </summary>
        [PreserveSig]
        ComHelpers.HResult Next(
                [MarshalAs(UnmanagedType.I4)] int taskNumber,
                [MarshalAs(UnmanagedType.SysInt)] out IntPtr fileNames,
                [MarshalAs(UnmanagedType.SysInt)] IntPtr fetchedNumber
        );

        [PreserveSig]
        ComHelpers.HResult Skip(
            [MarshalAs(UnmanagedType.I4)] int numberOfToSkip
        );

        [PreserveSig]
        ComHelpers.HResult Reset();

        [PreserveSig]
        ComHelpers.HResult Clone(
            [MarshalAs(UnmanagedType.Interface)] out IEnumWorkItems cloned
        );
    }
    #endregion
}
