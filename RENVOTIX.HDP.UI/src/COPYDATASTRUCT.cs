using System;
using System.Runtime.InteropServices;

namespace RENVOTIX.HDP.UI
{
    /// <summary>
    /// What WM_COPYDATA's lParam points to, laid out as in Win32; lpData points to the data block.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct COPYDATASTRUCT
    {
        public IntPtr dwData;
        public int cbData;
        public IntPtr lpData;
    }
}
