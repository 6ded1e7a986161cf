/*
 * Shows a draggable dialog that records in OKClicked whether the user confirmed it. Init builds
 * the XAML parts, sets OKClicked to false, makes a left-button press drag the window, and copies
 * the owner's current language resource dictionary and flow direction. OK sets OKClicked to true
 * and closes the dialog, while Cancel sets it to false and closes. The second constructor can
 * collapse Cancel so that only OK remains.
 */
using RENVOTIX.HDP.CustomControls;
using System.Windows.Input;
using RENVOTIX.HDP.HDPData;

namespace RENVOTIX.HDP.UI
{
    /// <summary>
    /// InfoDialog.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class InfoDialog : System.Windows.Window
    {

        #region 변수

        // MainWindow 클래스 핸들
        public MainWindow ownerWindow;

        #endregion

        #region 프로퍼티

        /// <summary>
        /// OK 버튼 상태
        /// </summary>
        public bool OKClicked { set; get; }

        #endregion

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="mainWindow">MainWindow 핸들러</param>
        public InfoDialog(MainWindow mainWindow)
        {
            Init(mainWindow);
        }

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="mainWindow">MainWindow 핸들러</param>
        public InfoDialog(MainWindow mainWindow, bool hideCancelBtn)
        {
            Init(mainWindow);

            // Runs after Init, so CancelBtn already exists when it is collapsed.
            if(hideCancelBtn)
                HideCancelButton();

        }

        /// <summary>
        /// 초기화
        /// </summary>
        /// <param name="mainWindow">MainWindow 핸들러</param>
        private void Init(MainWindow mainWindow)
        {
            InitializeComponent();
            // Starting at false means that any way of closing other than OK leaves OKClicked
            // false.
            Reset();

            // 핸들러 설정
            this.MouseLeftButtonDown += Window_MouseLeftButtonDown;
            ownerWindow = mainWindow;

            // 리소스 설정
            if (this.Resources.MergedDictionaries.Count > 0)
                this.Resources.MergedDictionaries.Clear();

            // Reads the field set above, so a null mainWindow fails here; clearing first leaves
            // the owner's dictionary as the only merged one.
            this.Resources.MergedDictionaries.Add(ownerWindow.lastLanguage);

            // Takes the layout direction from the owner's language name.
            this.FlowDirection = ConfigManager.GetFlowDirection(mainWindow.LastLanguageName);
        }

        /// <summary>
        /// 초기화
        /// </summary>
        public void Reset()
        {
            OKClicked = false;
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void OKBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The flag is set before Close, so it already holds true once the window has closed.
            OKClicked = true;
            this.Close();
        }

        private void CancelBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            OKClicked = false;
            this.Close();
        }

        private void HideCancelButton()
        {
            // Collapsed, unlike Hidden, also frees the layout space the button would take.
            CancelBtn.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            
        }
    }
}
