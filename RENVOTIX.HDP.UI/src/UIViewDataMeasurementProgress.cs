using System.Windows.Controls;
using RENVOTIX.HDP.HDPData;
using System.Windows;

namespace RENVOTIX.HDP.UI
{
	/// <summary>
	/// Empty type in this namespace; its name matches the HDPData namespace the file imports.
	/// </summary>
	public class HdpData
	{
	}

	/// <summary>
	/// View数据类
	/// </summary>
	public class UIViewData
	{
		/// <summary>
		/// View项的按钮的引用
		/// </summary>
		public Button viewButton;
		/// <summary>
		/// View项的工具条的引用
		/// </summary>
		public Grid viewToolbar;
		/// <summary>
		/// View项的主内容区的引用
		/// </summary>
		public Grid viewContent;
		/// <summary>
		/// Graph项的工具条的引用
		/// </summary>
		public Grid graphToolbar;
		/// <summary>
		/// Graph项的主内容区的引用
		/// </summary>
		public Grid graphContent;
		/// <summary>
		/// Graph数据
		/// </summary>
		public UIGraphData graphData;
	}
	/// <summary>
	/// Graph数据类
	/// </summary>
	public class UIGraphData
	{
		/// <summary>
		/// Graph的按钮的引用
		/// </summary>
		public Button graphButton;
		/// <summary>
		/// 画图的代理
		/// </summary>
		public DrawGraphMethod graphMethod;
	}
}
