/*
 * A global settings dialog for the language, balloon tips, units for blood pressure, body weight
 * and glucose, and clearing stored data of each type. InitContent copies MainWindow.configManager
 * into the controls. Change handlers enable Apply, and ApplySettings writes the choices back,
 * switches the owner and this dialog to the chosen language, saves the configuration, copies it to
 * HdpUtility.configManager and resets the owner's graph units. A language chosen in the combo box
 * is only recorded until Apply. Each Clear button asks for confirmation and then deletes that
 * type's data at once, whether or not Apply is used.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Resources;
using System.Collections.Generic;
using System.Linq;
using RENVOTIX.HDP.HDPData;
using NativeAdapter;

namespace RENVOTIX.HDP.UI
{
    /// <summary>
    /// 全局设置窗口类，主要实现了语言设置功能
    /// </summary>
	public partial class SettingDialog : Window
	{
		public MainWindow ownerWindow;
		/// <summary>
		/// Holds the language code waiting for Apply. It is initialised from the stored
		/// configuration, so Apply with no combo change keeps the stored code.
		/// </summary>
		private string selectedLanguage;
		private TextConverter textConverter = new TextConverter();
		public List<string> LanguageList
		{
			get
			{
				return langDict.Keys.ToList<string>();
			}
			private set {}
		}
		/// <summary>
		/// Filled in InitContent with the converted "kg" and "lb" texts.
		/// </summary>
		public List<string> BodyWeightUnitList
		{
			get;
			set;
		}
		public SettingDialog(MainWindow mainWindow)
		{
			InitializeComponent();
			ownerWindow = mainWindow;
			this.MouseLeftButtonDown += new MouseButtonEventHandler(Window_MouseLeftButtonDown);
			this.SetLanguage(ownerWindow.LastLanguageName);
			InitContent();
		}

		/// <summary>
		/// Static and shared across instances. SetLanguage removes it before merging a new
		/// dictionary, so only one language dictionary stays merged.
		/// </summary>
		public static ResourceDictionary lastLanguageDict = null;

		/// <summary>
		/// 支持的语言键值对列表，键为在界面显示的语言类型，值为语言关键字，用于索引资源文件
		/// </summary>
		public Dictionary<string, string> langDict = new Dictionary<string, string>
		{
			{"简体中文","zh-cn"},
			{"English","en-us"},
			{"العربية","ar-eg"}
		};

		/// <summary>
		/// 初始化全局配置窗口
		/// </summary>
		private void InitContent()
		{
			// The position in Values is used as the combo box index, which assumes the box lists
			// the keys in the same order. For example, "en-us" gives 1, the English entry.
			var valueList = langDict.Values.ToList<string>();
			// IndexOf gives -1 when the stored language code is not in langDict, which leaves
			// nothing selected; Apply then keeps the stored code.
			int index = valueList.IndexOf(MainWindow.configManager.LastLanguage);
			selectedLanguage = MainWindow.configManager.LastLanguage;
			this.LanguageComboBox.DataContext = this;
			this.LanguageComboBox.SelectedIndex = index;

            this.BodyWeightUnitList = new List<string>();
            this.BodyWeightUnitList.Add(this.textConverter.Convert("kg", null, null, null) as string);
            // textConverter is called with null target type, parameter and culture for each unit
            // text.
            this.BodyWeightUnitList.Add(this.textConverter.Convert("lb", null, null, null) as string);

			// Any positive value counts as showing tips; zero or a negative value selects the
			// not-show option.
			if (MainWindow.configManager.ShowBallonTips > 0)
			{
				this.ShowTips.IsChecked = true;
				this.NotShowTips.IsChecked = false;
			}
			else
			{
				this.ShowTips.IsChecked = false;
				this.NotShowTips.IsChecked = true;
			}

			// Any stored unit other than UNIT_KPA shows mmHg, and the weight and glucose blocks
			// below likewise fall back to kg and mg/dL.
			if (MainWindow.configManager.BloodPressureUnit == (int)UnitType.UNIT_KPA)
			{
				this.BloodPressure_kpa.IsChecked = true;
				this.BloodPressure_mmhg.IsChecked = false;
			}
			else
			{
				this.BloodPressure_kpa.IsChecked = false;
				this.BloodPressure_mmhg.IsChecked = true;
			}

			if (MainWindow.configManager.BodyWeightUnit == (int)UnitType.UNIT_POUND)
			{
				this.BodyWeightUnit_Pound.IsChecked = true;
				this.BodyWeightUnit_Kg.IsChecked = false;
			}
			else
			{
				this.BodyWeightUnit_Pound.IsChecked = false;
				this.BodyWeightUnit_Kg.IsChecked = true;
			}

			if (MainWindow.configManager.BloodGlucoseUnit == (int)UnitType.UNIT_MMOLPERL)
			{
				this.Glucose_mmol_per_l.IsChecked = true;
				this.Glucose_mg_per_dl.IsChecked = false;
			}
			else
			{
				this.Glucose_mmol_per_l.IsChecked = false;
				this.Glucose_mg_per_dl.IsChecked = true;
			}


		}

		public void Reset()
		{
		}

        /// <summary>
        /// OK按钮点击事件
        /// </summary>
		private void OKBtn_Click(object sender, RoutedEventArgs e)
		{
			this.ApplySettings();
			this.Close();
		}

        /// <summary>
        /// Cancel按钮点击事件
        /// </summary>
		private void CancelBtn_Click(object sender, RoutedEventArgs e)
		{
			this.Close();
		}

        /// <summary>
        /// Apply按钮点击事件
        /// </summary>
		private void ApplyBtn_Click(object sender, RoutedEventArgs e)
		{
			this.ApplySettings();
		}



		private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			this.DragMove();
		}

        /// <summary>
        /// 根据所选择的语言类型，获取对应的语言资源文件，并切换到对应的语言
        /// </summary>
        /// <param name="currentLang"></param> 某门语言名，如中文或English
		private void SetLanguage(string currentLang)
		{
			string subFolder = "/RENVOTIX.HDP.UI;component/Resource/langs/";

			ResourceDictionary resource = null;
			try
			{
				resource = Application.LoadComponent(new Uri(subFolder + currentLang + ".xaml", UriKind.Relative)) as ResourceDictionary;
			}
			catch
			{
				return;
			}
			if (resource != null)
			{
				if (this.Resources.MergedDictionaries.Contains(lastLanguageDict))
				{
					this.Resources.MergedDictionaries.Remove(lastLanguageDict);
				}
				this.Resources.MergedDictionaries.Add(resource);
				lastLanguageDict = resource;
				this.FlowDirection = ConfigManager.GetFlowDirection(currentLang);
			}

		}

        /// <summary>
        /// 语言combo框的改变事件
        /// </summary>
		private void LanguageComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			object selectedItem = e.AddedItems[0];
			// The display name maps to a code, so "English" becomes "en-us"; nothing is switched
			// until Apply.
			selectedLanguage =  langDict[selectedItem.ToString()];
			this.EnableApplyBtn(true);
		}

        /// <summary>
        /// 处理全局配置，得到用户所做的选择并持久化
        /// </summary>
		private void ApplySettings()
		{
			// Show tooltips
			if (this.NotShowTips.IsChecked != true)
			{
				// Tips are turned on unless NotShowTips is explicitly checked, so a null IsChecked
				// also turns them on.
				MainWindow.configManager.ShowBallonTips = 1;
			}
			else
			{
				MainWindow.configManager.ShowBallonTips = 0;
			}

			// BodyWeight
			if (this.BodyWeightUnit_Kg.IsChecked == true)
				MainWindow.configManager.BodyWeightUnit = (int)UnitType.UNIT_KG;
			else
				MainWindow.configManager.BodyWeightUnit = (int)UnitType.UNIT_POUND;

			// BloodPressure
			if (this.BloodPressure_mmhg.IsChecked == true)
				MainWindow.configManager.BloodPressureUnit = (int)UnitType.UNIT_MMHG;
			else
				MainWindow.configManager.BloodPressureUnit = (int)UnitType.UNIT_KPA;

			// Glucose
			if (this.Glucose_mmol_per_l.IsChecked == true)
				MainWindow.configManager.BloodGlucoseUnit = (int)UnitType.UNIT_MMOLPERL;
			else
				MainWindow.configManager.BloodGlucoseUnit = (int)UnitType.UNIT_MGPERDL;




			// Language
			MainWindow.configManager.LastLanguage = selectedLanguage;
			ownerWindow.SetLanguage(selectedLanguage);
			this.SetLanguage(selectedLanguage);

			// Save runs after every field, LastLanguage included, has been assigned, so this one
			// call persists the whole dialog.
			MainWindow.configManager.Save();

            // global object
            HdpUtility.configManager = MainWindow.configManager;

			// The graph units are reset only after the configuration has been saved and shared
			// through HdpUtility.
			ownerWindow.ResetGraphUnit();
			// Apply stays disabled until a change handler enables it again.
			this.EnableApplyBtn(false);
		}

        /// <summary>
        /// 用户选择改变时恢复Apply按钮的可用状态
        /// </summary>
		private void EnableApplyBtn(bool enable)
		{
			this.ApplyBtn.IsEnabled = enable;
		}

		private void ShowTips_Checked(object sender, RoutedEventArgs e)
		{
			this.EnableApplyBtn(true);
		}

		private void NotShowTips_Checked(object sender, RoutedEventArgs e)
		{
			this.EnableApplyBtn(true);
		}

		/// <summary>
		/// Deletion happens right away after confirmation and does not depend on OK or Apply.
		/// </summary>
		private void ClearBloodPressureData_Click(object sender, RoutedEventArgs e)
		{
			bool confirm = this.UserConfirm();
			if (confirm)
			{
				ownerWindow.DeleteAllData(HDPData.DataType.BloodPressure);
			}

		}

		private void ClearBodyWeightData_Click(object sender, RoutedEventArgs e)
		{
			bool confirm = this.UserConfirm();
			if (confirm)
			{
				ownerWindow.DeleteAllData(HDPData.DataType.BodyWeight);
			}
		}

		private void ClearPedometerData_Click(object sender, RoutedEventArgs e)
		{
			bool confirm = this.UserConfirm();
			if (confirm)
			{
				ownerWindow.DeleteAllData(HDPData.DataType.Pedometer);
			}
		}

		private void ClearGlucoseData_Click(object sender, RoutedEventArgs e)
		{
			bool confirm = this.UserConfirm();
			if (confirm)
			{
				ownerWindow.DeleteAllData(HDPData.DataType.GlucoseMeter);
			}
		}

		private void ClearBodyTempData_Click(object sender, RoutedEventArgs e)
		{
			bool confirm = this.UserConfirm();
			if (confirm)
			{
				ownerWindow.DeleteAllData(HDPData.DataType.BodyTemperature);
			}
		}

		private void ClearHeartRateData_Click(object sender, RoutedEventArgs e)
		{
			bool confirm = this.UserConfirm();
			if (confirm)
			{
                ownerWindow.DeleteAllData(HDPData.DataType.HeartRate);
			}
		}

        /// <summary>
        /// 显示确认框，让用户选择是否删除数据
        /// </summary>
		private bool UserConfirm()
		{
			// The title and prompt come from the owner's lastLanguage dictionary. The dialog is
			// modal and owned by this window, and any close without OK returns false.
			InfoDialog dialog = new InfoDialog(ownerWindow);
            dialog.Title = (ownerWindow.lastLanguage["Notice"] as string);
            dialog.InfoText.Text = (ownerWindow.lastLanguage["DeleteDataConfirm"] as string);
			dialog.Owner = this;
			dialog.ShowDialog();
			if (dialog.OKClicked)
			{
				return true;
			}
			return false;
		}
	}
}
