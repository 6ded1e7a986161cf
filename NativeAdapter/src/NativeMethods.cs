using System;
using System.Runtime.InteropServices;

namespace NativeAdapter
{
    /// <summary>
    /// Commands: HDP_UPDATE_* is a device-data block's dwCmd; the Le* ones travel in wParam, the
    /// requests sent to the stack and the replies it sends back.
    /// </summary>
    public static class HdpConsts
    {
        public const int HDP_UPDATE_DEV_STATUS = 1;
        public const int HDP_UPDATE_BP_DATA = 2;
        public const int HDP_UPDATE_BW_DATA = 3;
        public const int HDP_UPDATE_CF_DATA = 4;
        public const int HDP_UPDATE_TM_DATA = 5;
        public const int HDP_UPDATE_GM_DATA = 6;
        public const int HDP_UPDATE_HEART_RATE = 7;

        public const int LeInquireIntervalRange = 0x101;
        public const int LeInquireIntervalValue = 0x102;
        public const int LeSetIntervalRange = 0x103;
        public const int LeResetEnergyValue = 0x104;

        public const int LeThermoIntervalRange = 0x201;
        public const int LeThermoIntervalValue = 0x202;
        public const int LeSetDataResponse = 0x203;
        public const int LeResetEnergyResponse = 0x204;
    }

    /// <summary>
    /// What the program tells the stack; sent as SendData's msg.
    /// </summary>
    public enum NetWindowEvent
    {
        NCT_MSG_WINDOW_OPEN = 6149,
        NCT_MSG_WINDOW_CLOSE = 6150,
        NCT_MSG_WINDOW_BACKGROUND = 6151,
        NCT_MSG_WINDOW_FOREGROUND = 6152,
        NCT_MSG_WINDOW_FROM_CSP = 6153,
    }

    /// <summary>
    /// Window messages to and between windows (user32; Windows only).
    /// </summary>
    public static class MethodStub
    {
        private const int WM_COPYDATA = 0x4A;

        [StructLayout(LayoutKind.Sequential)]
        private struct CopyData
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        [DllImport("user32.dll", EntryPoint = "FindWindow", CharSet = CharSet.Unicode)]
        public static extern int GetWindowHandler(string className, string windowTitle);

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern IntPtr ForwordMsg(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref CopyData lParam);

        /// <summary>
        /// Sends data as WM_COPYDATA: msg as dwData, the command in wParam, the NetLeDataEx block as
        /// lpData.
        /// </summary>
        public static void SendData(int hWnd, int msg, int command, NetLeDataEx data)
        {
            byte[] bytes = new byte[Marshal.SizeOf(data)];
            GCHandle pin = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            Marshal.StructureToPtr(data, pin.AddrOfPinnedObject(), false);
            pin.Free();
            SendData(hWnd, msg, command, bytes);
        }

        public static void SendData(int hWnd, int msg, int command, byte[] data)
        {
            GCHandle pin = GCHandle.Alloc(data, GCHandleType.Pinned);
            CopyData copyData = new CopyData { dwData = (IntPtr)msg, cbData = data.Length, lpData = pin.AddrOfPinnedObject() };
            SendMessage((IntPtr)hWnd, WM_COPYDATA, (IntPtr)command, ref copyData);
            pin.Free();
        }
    }

    /// <summary>
    /// The stack's client DLL (Windows only).
    /// </summary>
    public static class SafeNativeMethods
    {
        private const string HdpClient = "TeldetraHdpClient.dll";

        /// <summary>
        /// Called on a native thread with a device-data block (see Records.cs).
        /// </summary>
        public delegate void HdpDataArriveNotifyAction(uint eventType, IntPtr data, uint dataLen, IntPtr context);

        [DllImport(HdpClient)]
        public static extern void Hdp_Initialize();

        [DllImport(HdpClient)]
        public static extern void Hdp_RegisterDataArriveNotification(HdpDataArriveNotifyAction callback);
    }
}
