/*
 * Shows a window that the user can drag with the left mouse button and dismiss with Escape. Escape
 * hides the window instead of closing it.
 */
using RENVOTIX.HDP.CustomControls;
using RENVOTIX.HDP.HDPData;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RENVOTIX.HDP.UI
{
    /// <summary>
    /// TooltipDialog.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class TooltipDialog : Window
    {
        #region 변수

        public MainWindow ownerWindow;

        #endregion

        public TooltipDialog()
        {
            InitializeComponent();
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void Grid_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                // Hide keeps this instance alive, unlike Close, so the same window can be shown
                // again.
                Hide();
            }
        }
    }
}
