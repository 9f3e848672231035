/*
 * Names the HRESULT codes that the interop calls return, mixing generic COM and Win32 errors with
 * Task Scheduler status codes.
 */
namespace MusicExtractor.Unmanaged.ComHelpers {
    public enum HResult {
        /// <summary>
        /// Any non-negative value counts as success, so a failure check should test value &lt; 0.
        /// False and the codes from TaskDisabled through EventTrigger are informational successes,
        /// not errors.
        /// </summary>
        OK                              =         0,
        False                           =         1,
        FileExistsWin32                 =           0x00000050,
        /// <summary>
        /// unchecked is needed because codes with the high severity bit set are larger than
        /// int.MaxValue.
        /// </summary>
        NotImplemented                  = unchecked((int)0x80004001),
        Unexpected                      = unchecked((int)0x8000FFFF),
        NotFileBasedStorage             = unchecked((int)0x80030107),
        TaskDisabled                    =           0x00041302,
        TaskHasNotRun                   =           0x00041303,
        TaskNoValidTriggers             =           0x00041307,
        EventTrigger                    =           0x00041308,
        ServiceNotInstalled             = unchecked((int)0x8004130C),
        AccountNameNotFound             = unchecked((int)0x80041310),
        NoSecurityServices              = unchecked((int)0x80041312),
        UnknownObjectVersion            = unchecked((int)0x80041313),
        UnsupportedAccountOption        = unchecked((int)0x80041314),
        CorFileNotFound                 = unchecked((int)0x80070002),
        AccessDenied                    = unchecked((int)0x80070005),
        OutOfMemory                     = unchecked((int)0x8007000E),
        /// <summary>
        /// 0x80070050 is the Win32 code 0x50 from FileExistsWin32, wrapped with the failure bit and
        /// facility 7 (Win32).
        /// </summary>
        FileExists                      = unchecked((int)0x80070050),
        InvalidArg                      = unchecked((int)0x80070057),
    }
}
