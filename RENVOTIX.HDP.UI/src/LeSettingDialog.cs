/*
 * A dialog for the LE interval setting and the UI language. When loaded, it shows a querying
 * message and sends two inquiry requests to the native stack window, which it finds by class name
 * and title. Applying parses the interval text and sends it as a set request, and input that
 * cannot be parsed turns the text box red. Picking a language switches the owner window and this
 * dialog at once; nothing is saved here. langDict maps display names to the language codes used as
 * resource file names.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Resources;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using RENVOTIX.HDP.HDPData;
using NativeAdapter;

namespace RENVOTIX.HDP.UI
{
    /// <summary>
    /// LE功能全局设置窗口类
    /// </summary>
	public partial class LeSettingDialog : Window
	{
		public MainWindow ownerWindow;
		/// <summary>
		/// Built from langDict's keys on every read; the setter discards its value.
		/// </summary>
		public List<string> LanguageList
		{
			get
			{
				return langDict.Keys.ToList<string>();
			}
			private set { }
		}
		public LeSettingDialog(MainWindow mainWindow)
		{
			InitializeComponent();
			ownerWindow = mainWindow;
			this.MouseLeftButtonDown += new MouseButtonEventHandler(Window_MouseLeftButtonDown);
			// The owner's LastLanguageName is used directly as the resource file name under langs.
			this.SetLanguage(ownerWindow.LastLanguageName);
		}

		/// <summary>
		/// Static, so it is shared by every dialog instance. SetLanguage swaps it out so that only
		/// one language dictionary stays merged into this window.
		/// </summary>
		public static ResourceDictionary lastLanguage = null;

		/// <summary>
		/// 支持的语言键值对列表，键为在界面显示的语言类型，值为语言关键字，用于索引资源文件
		/// </summary>
		public Dictionary<string, string> langDict = new Dictionary<string, string>
		{
			{"简体中文","zh-cn"},
			{"English","en-us"},
			{"العربية","ar-eg"}
		};

		public void Reset()
		{
			
		}

		private void OKBtn_Click(object sender, RoutedEventArgs e)
		{
			this.ApplySetting();
			this.Close();
		}

		private void CancelBtn_Click(object sender, RoutedEventArgs e)
		{
			this.Close();
		}

		private void ApplyBtn_Click(object sender, RoutedEventArgs e)
		{
			this.ApplySetting();
		}

		private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			this.DragMove();
		}

        /// <summary>
        /// 根据所选择的语言类型，获取对应的语言资源文件，并切换到对应的语言
        /// </summary>
        /// <param name="currentLang">某门语言名，如中文或English</param> 
		private void SetLanguage(string currentLang)
		{
			string subFolder = "/RENVOTIX.HDP.UI;component/Resource/langs/";

			ResourceDictionary resource = null;
			try
			{
				// For example, "en-us" loads
				// "/RENVOTIX.HDP.UI;component/Resource/langs/en-us.xaml". If loading fails, the
				// method returns silently and the current language stays.
				resource = Application.LoadComponent(new Uri(subFolder + currentLang + ".xaml", UriKind.Relative)) as ResourceDictionary;
			}
			catch
			{
				return;
			}
			if (resource != null)
			{
				if (this.Resources.MergedDictionaries.Contains(lastLanguage))
				{
					this.Resources.MergedDictionaries.Remove(lastLanguage);
				}
				this.Resources.MergedDictionaries.Add(resource);
				lastLanguage = resource;

                // The flow direction follows the language code, which lets a right-to-left
                // language such as the Arabic entry change the layout.
                this.FlowDirection = ConfigManager.GetFlowDirection(currentLang);
			}

		}

		private void LanguageComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// The display text of the first added item is looked up in langDict, and the owner
			// window is switched before this dialog.
			object selectedItem = e.AddedItems[0];
			ownerWindow.SetLanguage( langDict[selectedItem.ToString()]);
			this.SetLanguage(langDict[selectedItem.ToString()]);
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			this.IntervalRangeLabel.Content = Application.Current.FindResource("LE_InqueryingData");
			int stackHandle = MethodStub.GetWindowHandler(MainWindow.TeldetraStackClassName, MainWindow.TeldetraStackWindowTitle);
            NetLeDataEx ndata = new NetLeDataEx();
            // Both requests carry the same newly created NetLeDataEx, and the range is requested
            // before the current value.
            MethodStub.SendData(stackHandle, (int)NetWindowEvent.NCT_MSG_WINDOW_FROM_CSP, NativeAdapter.HdpConsts.LeInquireIntervalRange, ndata);
            MethodStub.SendData(stackHandle, (int)NetWindowEvent.NCT_MSG_WINDOW_FROM_CSP, NativeAdapter.HdpConsts.LeInquireIntervalValue, ndata);
		}

        /// <summary>
        /// 处理用户设置，并持久化
        /// </summary>
		private void ApplySetting()
		{
            int stackHandle = NativeAdapter.MethodStub.GetWindowHandler(MainWindow.TeldetraStackClassName, MainWindow.TeldetraStackWindowTitle);
			NetLeDataEx ndata = new NetLeDataEx();
			
			try
			{
				// int.Parse throws on empty, non-numeric or out-of-range text. The catch then
				// paints the box red and nothing is sent.
				ndata.value = int.Parse(this.IntervalValueText.Text.ToString());
				MethodStub.SendData(stackHandle, (int)NetWindowEvent.NCT_MSG_WINDOW_FROM_CSP, NativeAdapter.HdpConsts.LeSetIntervalRange, ndata);
				// A successful send resets the background to fully transparent, which clears any
				// earlier red error mark.
				this.IntervalValueText.Background = new SolidColorBrush(Color.FromArgb(0,0,0,0));
			}
			catch
			{
				this.IntervalValueText.Background = new SolidColorBrush(Color.FromRgb(200, 0, 0));
			}
		}
	}
}
