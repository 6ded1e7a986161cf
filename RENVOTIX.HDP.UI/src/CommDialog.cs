/*
 * A helper window that hooks its own Win32 message processing once it is loaded, and relays
 * WM_COPYDATA messages to the owning main window through NativeAdapter. The constructor must
 * receive the main window, because WndProc reads that window's handle each time it relays a
 * message. All other messages pass through untouched.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace RENVOTIX.HDP.UI
{
    /// <summary>
    /// 通信程序的窗口类
    /// </summary>
	public partial class CommDialog : Window
	{
		private MainWindow mainWindow;
		public CommDialog(MainWindow ownerWindow)
		{
			InitializeComponent();
			mainWindow = ownerWindow;
		}
        /// <summary>
        /// 窗口载入事件，添加消息钩子
        /// </summary>
		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			// The HWND exists only after the window has been created, so the hook is attached in
			// Loaded rather than in the constructor.
			System.Windows.Interop.WindowInteropHelper wih = new System.Windows.Interop.WindowInteropHelper(this);
			IntPtr windowHandle = wih.Handle;
			System.Windows.Interop.HwndSource source = System.Windows.Interop.HwndSource.FromHwnd(windowHandle);
			source.AddHook(new System.Windows.Interop.HwndSourceHook(this.WndProc));
		}

        /// <summary>
        /// 消息处理，将WM_COPYDATA消息，使用NativeAdapter转发到对应的MainWindow
        /// </summary>
		protected IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
		{
			switch(msg)
			{
				case 0x4A:  //WM_COPYDATA
					COPYDATASTRUCT copyData = new COPYDATASTRUCT();
					Type copyDataType = copyData.GetType();
					copyData = (COPYDATASTRUCT)Marshal.PtrToStructure(lParam, copyDataType);
                    IntPtr mainWindowHandle = new System.Windows.Interop.WindowInteropHelper(mainWindow).Handle;
                    // The original wParam and lParam are forwarded unchanged, so the receiver gets
                    // the same COPYDATASTRUCT pointer.
                    NativeAdapter.MethodStub.ForwordMsg(mainWindowHandle, msg, wParam, lParam);
					break;

				default:
					break;
			}
			// handled is never set, so WPF still applies its default processing to every message,
			// WM_COPYDATA included.
			return IntPtr.Zero;
		}
	}


}
