using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Text;

namespace FileEncryption
{
    internal sealed class NativeMethods
    {
        internal const UInt32 ProcessQueryInformation = 0x0400;
        internal const UInt32 ProcessDuplicateHandle = 64;
        internal const int DefaultFlags = 0x0;

        // Structures
        [StructLayout(LayoutKind.Sequential)]
            internal sealed class ProcessBasicInfo
        {
            /// <summary>
            /// Field order and pointer size must match the native structure, so sequential layout
            /// is required and no field may be reordered or removed.
            /// </summary>
            internal IntPtr Reserved1;
            internal IntPtr PebBaseAddress;
            internal IntPtr Reserved2;
            internal IntPtr UniqueProcessId;
            internal IntPtr Reserved3;
            internal IntPtr InheritedFromUniqueProcessId;
        }

        private static bool debuggerFound = false;

        /// <summary>
        /// ExactSpelling stops the marshaler from probing for A or W suffixed names, so the entry
        /// point must exist exactly as written.
        /// </summary>
        [DllImport("kernel32.dll", ExactSpelling = true)]
        internal static extern void SetLastError(UInt32 dwErrorCode);

        [DllImport("kernel32.dll", ExactSpelling = true)]
        internal static extern int CloseHandle(IntPtr handle);

        /// <summary>
        /// The access mask passed here is built from the constants above; a zero inherit flag keeps
        /// the handle out of child processes.
        /// </summary>
        [DllImport("kernel32.dll", ExactSpelling = true)]
        internal static extern IntPtr OpenProcess(UInt32 desiredAccess, int inheritHandle, UInt32 processId);

        [DllImport("kernel32.dll", ExactSpelling = true)]
        internal static extern UInt32 GetCurrentProcessId();

        // Methods
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern IntPtr LoadLibrary(String libraryName);

        /// <summary>
        /// Each GetProcAddress import shares one entry point but returns a different delegate type;
        /// the marshaler converts the returned pointer, so the delegate signature must match the
        /// exported function exactly.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = false)]
        internal static extern QueryProcessInformationDelegate GetQueryProcessInfoProc(IntPtr module, String procName);

        /// <summary>
        /// The structure is passed as a class, so it is marshaled by reference; the length argument
        /// must equal its marshaled size.
        /// </summary>
        internal delegate int QueryProcessInformationDelegate(IntPtr ProcessHandle, int ProcessInformationClass, ProcessBasicInfo ProcessInformation, UInt32 ProcessInformationLength, out UInt32 ReturnLength);

        /// <summary>
        /// Same native shape as the delegate above, but the output is a single value instead of a
        /// structure.
        /// </summary>
        internal delegate int QueryDebugPortDelegate(IntPtr ProcessHandle, int ProcessInformationClass, out UInt32 debugPort, UInt32 ProcessInformationLength, out UInt32 ReturnLength);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = false)]
        internal static extern QueryDebugPortDelegate GetQueryDebugPortProc(IntPtr module, String procName);

        internal delegate int IntReturnDelegate();

        /// <summary>
        /// The string is marshaled as ANSI, so only the ANSI export of the function fits this
        /// delegate.
        /// </summary>
        internal delegate void OutputDebugStringDelegate([MarshalAs(UnmanagedType.LPStr)] string lpOutputString);

        internal delegate int CheckRemoteDebuggerDelegate(IntPtr hProcess, ref int pbDebuggerPresent);

        /// <summary>
        /// A nonzero return from the callback continues the enumeration, zero stops it.
        /// </summary>
        internal delegate int EnumWindowsCallback(IntPtr wnd, IntPtr lParam);

        internal delegate int EnumWindowsFunction(EnumWindowsCallback lpEnumFunc, IntPtr lParam);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = false)]
        internal static extern CheckRemoteDebuggerDelegate GetCheckRemoteDebuggerProc(IntPtr module, String procName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = false)]
        internal static extern IntReturnDelegate GetIntReturnProc(IntPtr module, String procName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = false)]
        internal static extern OutputDebugStringDelegate GetOutputDebugStringProc(IntPtr module, String procName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = false)]
        internal static extern EnumWindowsFunction GetEnumWindowsProc(IntPtr module, String procName);

        /// <summary>
        /// The count is the buffer capacity in characters; the class name is cut to fit it.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern int GetClassName(IntPtr wnd, StringBuilder buffer, int count);
    }
}
