/*
 * Receives health-device readings, keeps them per user through one data manager per device type,
 * and shows them as data pages and date-based graphs. Readings reach WndProc either as WM_COPYDATA
 * through a window hook or from a native callback marshalled onto the UI thread.
 * LeDataHandlerDispatcher consumes setting replies; anything else is parsed into Phd_UI_I_EX and
 * routed by command to a handler that converts, stores, binds and redraws. InitUI builds the
 * dictionaries mapping buttons to views and graph types to methods. A disabled button marks the
 * shown view or graph, and the shared dateTime anchor with CurrentView and CurrentGraph decides
 * what each graph method loads.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using RENVOTIX.HDP.HDPData;
using RENVOTIX.HDP.CustomControls;
using NativeAdapter;

namespace RENVOTIX.HDP.UI
{
    /// <summary>
    /// This app for handler all data reading from 
    /// devices.
    /// Features: data display, store
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Used with TeldetraStackWindowTitle to look up the stack's window each time
        /// SendWindowEventMsg or ResetEnergy_Click sends it a message. The handle found is not
        /// cached anywhere, so each send performs a fresh lookup by this class name and title pair.
        /// </summary>
        public const string TeldetraStackClassName = "BTVSTACK";
        public const string TeldetraStackWindowTitle = "TeldetraStack";
        /// <summary>
        /// Holds this window's HWND as a long once window_Loaded has run; it stays 0 before that.
        /// Being static, it can be read by other classes without a reference to the MainWindow
        /// instance.
        /// </summary>
        public static long windowHandle = 0;
        /// <summary>
        /// Shared settings object. The constructor loads it and hands the same reference to
        /// HdpUtility, and ShowBalloonTip and the graph methods read unit and balloon settings from
        /// it, so it has to be loaded before any device data can arrive.
        /// </summary>
        public static ConfigManager configManager = null;

        /// <summary>
        /// Owns the user list bound to UserListBox and tracks CurrentUser. The add, edit and delete
        /// dialogs call back into it through their handler events, and every data manager takes its
        /// user from it.
        /// </summary>
        private HdpUserManager userManager;
        /// <summary>
        /// One data manager per device type. UserListBox_SelectionChanged points each of them at
        /// the selected user; the data handlers call AddData and SaveData on them, and the graph
        /// methods read from them through GetDataDict, which is keyed by year.
        /// </summary>
        private HdpBwDataManager bwDataManager;
        private HdpBpDataManager bpDataManager;
        private HdpTmDataManager tmDataManager;
        private HdpPmDataManager pmDataManager;
        private HdpGmDataManager gmDataManager;
        private HdpHrDataManager hrDataManager;

        /// <summary>
        /// Display time in milliseconds for balloon tips shown after data arrives.
        /// </summary>
        private int balloonFadeTime = 1500;// ms
        /// <summary>
        /// Anchor date for every weekly, monthly and yearly graph. Arrow keys and the Last/Next
        /// buttons move it; the graph methods read it.
        /// </summary>
        private DateTime dateTime = DateTime.Now;
        /// <summary>
        /// Keeps the single-instance mutex referenced for as long as the window exists. The
        /// constructor creates it, and this instance owns it only when it was the first to create
        /// it.
        /// </summary>
        private Mutex mutex = null;
        /// <summary>
        /// These three converters are called directly from code rather than through bindings: the
        /// unit converter builds axis unit strings, the graph label converter builds the graph
        /// title, and the text converter builds the unit caption.
        /// </summary>
        private UnitTypeConverter unitTypeConverter = new UnitTypeConverter();
        private GraphLabelTextConverter graphLabelTextConverter = new GraphLabelTextConverter();
        private TextConverter textConverter = new TextConverter();
        /// <summary>
        /// Never null after construction: if the constructor's tray setup throws before it assigns
        /// its own instance, this initial instance remains, so the close paths can set Visible
        /// without checking for null.
        /// </summary>
        private System.Windows.Forms.NotifyIcon notifyIcon = new System.Windows.Forms.NotifyIcon();
        /// <summary>
        /// Buffers partial blood-pressure readings keyed by measurement time until HdpUtility
        /// reports them complete. Entries that never become full stay here across calls.
        /// </summary>
        private System.Collections.Generic.Dictionary<DateTime, HdpBloodPressureData> tmpDict = new Dictionary<DateTime, HdpBloodPressureData>();
        //The Language resource
        public ResourceDictionary lastLanguage = null;
        /// <summary>
        /// The name passed to the last successful SetLanguage call, in the hyphenated form that
        /// matches the resource file name; ConfigManager.GetFlowDirection reads it to choose the
        /// window's flow direction.
        /// </summary>
        public string LastLanguageName = null;

        /// <summary>
        /// Holds the native callback delegate for the window's lifetime. The native layer keeps
        /// only a function pointer, so without this field the delegate could be garbage-collected
        /// while still registered.
        /// </summary>
        private SafeNativeMethods.HdpDataArriveNotifyAction dataArriveHandler;

        /// <summary>
        /// Captured in the constructor on the UI thread. HdpDataArriveHandler uses it to move
        /// native callbacks back onto that thread.
        /// </summary>
        private SynchronizationContext SynchronizationContext { get; set; }

        #region Dependency Properties

        /// <summary>
        /// The fitness data page binds to this property. CfDataHandler, SwitchToDateDetial,
        /// DeleteAllData and the two unit refresh methods assign it.
        /// </summary>
        public static DependencyProperty UiHdpPmDataProperty = DependencyProperty.Register("UiHdpPmData", typeof(HdpCardioFitnessEx), typeof(MainWindow), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// Hdp Fitness data
        /// </summary>
        public HdpCardioFitnessEx UiHdpPmData
        {
            // Returns null until a fitness reading arrives, and again after DeleteAllData clears
            // the pedometer view.
            get { return (HdpCardioFitnessEx)GetValue(UiHdpPmDataProperty); }
            set { SetValue(UiHdpPmDataProperty, value); }
        }

        /// <summary>
        /// Holds the session or sub-session chosen in SessionTreeView, after unit normalisation;
        /// DeleteAllData clears it together with UiHdpPmData.
        /// </summary>
        public static DependencyProperty UiHdpPmSubSessionDataProperty = DependencyProperty.Register("UiHdpPmSubSessionData", typeof(HdpSubSessionData), typeof(MainWindow), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// Hdp Fitness data
        /// </summary>
        public HdpSubSessionData UiHdpPmSubSessionData
        {
            get { return (HdpSubSessionData)GetValue(UiHdpPmSubSessionDataProperty); }
            set { SetValue(UiHdpPmSubSessionDataProperty, value); }
        }

        /// <summary>
        /// Set by BpDataHandler to the newest buffered reading and by SwitchToDateDetial to a
        /// reading picked from a graph column.
        /// </summary>
        public static DependencyProperty UiHdpBpDataProperty = DependencyProperty.Register("UiHdpBpData", typeof(HdpBloodPressureData), typeof(MainWindow), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// Hdp Blooded Pressure data
        /// </summary>
        public HdpBloodPressureData UiHdpBpData
        {
            get { return (HdpBloodPressureData)GetValue(UiHdpBpDataProperty); }
            set { SetValue(UiHdpBpDataProperty, value); }
        }

        /// <summary>
        /// Set by BwDataHandler once per converted record, so after a batch it shows the last
        /// record that converted.
        /// </summary>
        public static DependencyProperty UiHdpBwDataProperty = DependencyProperty.Register("UiHdpBwData", typeof(HdpBodyWeightData), typeof(MainWindow), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// Hdp Body Weight data
        /// </summary>
        public HdpBodyWeightData UiHdpBwData
        {
            get { return (HdpBodyWeightData)GetValue(UiHdpBwDataProperty); }
            set { SetValue(UiHdpBwDataProperty, value); }
        }

        /// <summary>
        /// Set by TmDataHandler without unit normalisation, and it also receives temporary readings
        /// that are never stored.
        /// </summary>
        public static DependencyProperty UiHdpBtDataProperty = DependencyProperty.Register("UiHdpBtData", typeof(HdpThermometerData), typeof(MainWindow), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// Hdp Body Temperature data
        /// </summary>
        public HdpThermometerData UiHdpBtData
        {
            get { return (HdpThermometerData)GetValue(UiHdpBtDataProperty); }
            set { SetValue(UiHdpBtDataProperty, value); }
        }
        
        /// <summary>
        /// Registered with Window as owner type, unlike the properties above, which use MainWindow.
        /// </summary>
        public static DependencyProperty UiHdpHrDataProperty = DependencyProperty.Register("UiHdpHrData", typeof(HdpHeartRateData), typeof(System.Windows.Window), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// Hdp Heart rate data
        /// </summary>
        public HdpHeartRateData UiHdpHrData
        {
            // Set by HrDataHandler once per converted record; heart-rate readings are only
            // displayed through this property and are not added to hrDataManager there.
            get { return (HdpHeartRateData)GetValue(UiHdpHrDataProperty); }
            set { SetValue(UiHdpHrDataProperty, value); }
        }

        /// <summary>
        /// Like UiHdpHrDataProperty, this one is registered with Window as owner type rather than
        /// MainWindow.
        /// </summary>
        public static DependencyProperty UiHdpGlucoseDataProperty = DependencyProperty.Register("UiHdpGlucoseData", typeof(HdpGlucoseMeterData), typeof(System.Windows.Window), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// Hdp Glucose data
        /// </summary>
        public HdpGlucoseMeterData UiHdpGlucoseData
        {
            // Set by GmDataHandler and SwitchToDateDetial; ResetGraphUnit re-normalises it
            // whenever units change.
            get { return (HdpGlucoseMeterData)GetValue(UiHdpGlucoseDataProperty); }
            set { SetValue(UiHdpGlucoseDataProperty, value); }
        }



        #endregion

        /// <summary>
        /// The main window for Hdp Sample App.
        /// </summary>
        public MainWindow()
        {
            // Single-instance guard: the named mutex is created already owned. If it exists,
            // another instance holds it, so this window closes before InitializeComponent and
            // before any tray icon or native registration is set up.
            string mutexName = "5A7B1F3A-63B6-4EA9-803C-4C96075185C6";
            // Receives whether this call created the named mutex; false means another instance
            // already holds it.
            bool createNew = false;
            // Because initiallyOwned is true, the calling thread owns the mutex only when
            // createNew comes back true.
            mutex = new Mutex(true, mutexName, out createNew);
            if (createNew == false)
            {
                // Returning here leaves every later field unset, including userManager, the data
                // managers and the native registration.
                base.Close();
                return;
            }
            // Creates the named XAML elements; every control reference that follows in the
            // constructor depends on it.
            InitializeComponent();

            // Must be read after construction starts on the dispatcher thread; otherwise Current
            // would not be the WPF context that HdpDataArriveHandler posts to.
            SynchronizationContext = SynchronizationContext.Current;
            // Graph controls report pointer leave, over and move to ToolTipDialog. Only these four
            // controls are subscribed; the body temperature and heart rate graphs raise no tip
            // here.
            BodyWeightGraphCtrl.ToolTipHandler += new HdpControl.ShowToolTip(ToolTipDialog);
            BloodPressureGraphCtrl.ToolTipHandler += new HdpControl.ShowToolTip(ToolTipDialog);
            PedometerGraphCtrl.ToolTipHandler += new HdpControl.ShowToolTip(ToolTipDialog);
            GlucoseGraphCtrl.ToolTipHandler += new HdpControl.ShowToolTip(ToolTipDialog);

            // Clicking a column in one of these four graphs calls SwitchToDateDetial with its
            // column and rod index, which binds that reading and opens the data page.
            BodyWeightGraphCtrl.SwitchToDataDetialHandler += new HdpControl.SwitchToDataDetail(SwitchToDateDetial);
            BloodPressureGraphCtrl.SwitchToDataDetialHandler += new HdpControl.SwitchToDataDetail(SwitchToDateDetial);
            PedometerGraphCtrl.SwitchToDataDetialHandler += new HdpControl.SwitchToDataDetail(SwitchToDateDetial);
            GlucoseGraphCtrl.SwitchToDataDetialHandler += new HdpControl.SwitchToDataDetail(SwitchToDateDetial);

            // Bindings inside these grids resolve the UiHdp* dependency properties against the
            // window itself.
            ContentGrid.DataContext = this;
            BodyWeightDataGrid.DataContext = this;
            BodyTempDataGraphGrid.DataContext = this;

            // Loaded before SetLanguage and InitUI because both read unit and language settings
            // from it. HdpUtility gets the same instance.
            configManager = new ConfigManager();
            // Load has to run before SetLanguage reads LastLanguage and before InitUI or any data
            // handler reads unit settings.
            configManager.Load();
            // HdpUtility reads units from this same instance when it normalises values for
            // display.
            HdpUtility.configManager = configManager;

            // Runs before the tray icon is created so that FindResource("AppTitle") below resolves
            // from the loaded language dictionary.
            SetLanguage(configManager.LastLanguage);

            // InitUI ends with SwitchView(UserView); its FocusToUserList call returns early here
            // because userManager is still null at this point.
            InitUI();

            // A left press closes any open tip and starts a drag; a mouse move rebuilds an open
            // tip at the new pointer position.
            this.MouseLeftButtonDown += new MouseButtonEventHandler(Window_MouseLeftButtonDown);
            this.MouseMove += new MouseEventHandler(MainWindow_MouseMove);
            this.Loaded+=new RoutedEventHandler(MainWindow_Loaded);
            // Both title-bar buttons notify the stack window before the window hides or closes.
            Minimize.Click += new RoutedEventHandler(minimize_Click);
            Close.Click += new RoutedEventHandler(close_Click);
            // Tray icon setup failures are swallowed. The window still runs, and ShowBalloonTip
            // checks notifyIcon for null.
            try
            {
                notifyIcon = new System.Windows.Forms.NotifyIcon();
                // AppTitle resolves only because SetLanguage above merged a language dictionary.
                // FindResource throws when a key is missing, and the empty catch below absorbs
                // that, leaving the tray icon partly set up.
                notifyIcon.Text = FindResource("AppTitle") as string;
                Uri iconUri = new Uri("/RENVOTIX.HDP.UI;component/Resource/Images/logoIcon.ico", UriKind.RelativeOrAbsolute);

                // The icon is read from the embedded resource stream; the 100x100 size only
                // selects the closest image in the .ico file.
                notifyIcon.Icon = new System.Drawing.Icon(Application.GetResourceStream(iconUri).Stream, new System.Drawing.Size(100, 100));
                // The icon appears in the notification area from here on; close_Click,
                // MainWindow_Closing and window_Closed set Visible back to false.
                notifyIcon.Visible = true;
                // Left clicks toggle the window; the context menu below offers the Show and Exit
                // items.
                notifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(notifyIcon_MouseClick);
                // The two menu texts are read from the current language dictionary once, at this
                // point.
                notifyIcon.ContextMenu = new System.Windows.Forms.ContextMenu(new System.Windows.Forms.MenuItem[] {
                    new System.Windows.Forms.MenuItem(FindResource("ShowWindow") as string, showWindowItem_Click),
                    new System.Windows.Forms.MenuItem(FindResource("Exit") as string, exitItem_Click) });
                // Announces that the app is running for a requested 1000 ms, subject to the
                // ShowBallonTips setting checked inside ShowBalloonTip.
                ShowBalloonTip(FindResource("AppIsRunning") as string, 1000);
                // StateChanged and Closing are subscribed only when every step of the tray setup
                // above completes without throwing.
                this.StateChanged += new EventHandler(MainWindow_StateChanged);
                this.Closing += new System.ComponentModel.CancelEventHandler(MainWindow_Closing);
            }
            catch (Exception)
            {
            }
            
            // HdpUserManager is constructed with the list box control itself; LoadUser then fills
            // UserList.
            userManager = new HdpUserManager(UserListBox);
            userManager.LoadUser();
            // The list box shows UserList directly; the sort below applies to the collection's
            // default view, which the list box uses.
            UserListBox.DataContext = userManager.UserList;
            // Sorting by Name is added only when users exist. An empty or null list keeps the
            // default view without sort descriptions.
            if (userManager.UserList!=null && userManager.UserList.Count > 0)
            {
                System.ComponentModel.ICollectionView view = CollectionViewSource.GetDefaultView(userManager.UserList);
                // Sorting the default view means the list box's items, and therefore SelectedIndex
                // 0 below, follow ascending name order rather than the order LoadUser produced.
                view.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
            }
            // The labels start empty and UserListBox_SelectionChanged fills them for the selected
            // user.
            Toolbar_Label_Current_Name.Content = string.Empty;
            Toolbar_Label_Current_Memo1.Content = string.Empty;
            Toolbar_Label_Current_Memo2.Content = string.Empty;
            // The custom toolbar binds to the user manager itself rather than to this window.
            CustomToolBar.DataContext = userManager;

            configManager = new ConfigManager();
            // The data managers start without a user; the selection below assigns one to each
            // before any data is loaded or stored.
            bwDataManager = new HdpBwDataManager();
            bpDataManager = new HdpBpDataManager();
            tmDataManager = new HdpTmDataManager();
            pmDataManager = new HdpPmDataManager();
            gmDataManager = new HdpGmDataManager();
            hrDataManager = new HdpHrDataManager();
            // Selecting index 0 raises UserListBox_SelectionChanged, which assigns CurrentUser to
            // all data managers, so it comes after they are created.
            UserListBox.SelectedIndex = 0;
            configManager.Load();
           
            // If the native library cannot be loaded or initialised, the app still runs. Data then
            // arrives only through WM_COPYDATA, and the title shows a marker.
            try
            {
                dataArriveHandler = new SafeNativeMethods.HdpDataArriveNotifyAction(HdpDataArriveHandler);
                // Hdp_Initialize is called before the callback is registered.
                SafeNativeMethods.Hdp_Initialize();
                // From here on HdpDataArriveHandler can be called at any time, so everything it
                // reaches, including the data managers and the current user, is already set up
                // above.
                SafeNativeMethods.Hdp_RegisterDataArriveNotification(dataArriveHandler);
            }
            catch (Exception)
            {
                // The marker in the title shows that the native path is unavailable; WM_COPYDATA
                // still reaches WndProc through the hook added in window_Loaded.
                Title += "   [Not support NewArch.]";
            }
        }
        
        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
        }


        /// <summary>
        /// Hooked in Loaded rather than the constructor because the HWND exists only after the
        /// window is shown. WndProc receives WM_COPYDATA through this hook.
        /// </summary>
        private void window_Loaded(object sender, RoutedEventArgs e)
        {
            // The handle is non-zero here because the window has been shown; the hook below
            // applies to this window's messages only.
            IntPtr hwnd = new System.Windows.Interop.WindowInteropHelper(this).Handle;
            System.Windows.Interop.HwndSource source = System.Windows.Interop.HwndSource.FromHwnd(hwnd);
            // WndProc never sets handled, so each message it sees continues to normal window
            // processing afterwards.
            source.AddHook(new System.Windows.Interop.HwndSourceHook(WndProc));

            // The native handle is published statically and sent in the open event as 8 bytes,
            // matching BitConverter on a long.
            windowHandle = (long)hwnd;
            // GetBytes on a long yields 8 bytes in the machine's byte order, little-endian on x86
            // and x64.
            byte[] handleBytes = System.BitConverter.GetBytes((long)hwnd);

            // The open event carries these handle bytes; the later background, foreground and
            // close events build the same 8-byte payload in SendWindowEventMsg.
            this.SendWindowEventMsg(NetWindowEvent.NCT_MSG_WINDOW_OPEN, handleBytes);
            
            // An invisible owned helper window is shown far off-screen, at Int32.MinValue to the
            // left, so it exists with its own handle without being seen.
            new CommDialog(this)
            {
                // An owned window appears in OwnedWindows and closes together with its owner, so
                // this helper lives as long as the main window.
                Owner = this,
                Visibility = System.Windows.Visibility.Hidden,
                Left = Int32.MinValue
            }.Show();

          
        }

        /// <summary>
        /// Title-bar close: the stack is notified first, then the tray icon is hidden, then the
        /// window closes.
        /// </summary>
        private void close_Click(object sender, RoutedEventArgs e)
        {
            // The close notification goes out before the tray icon is hidden and the window
            // closes.
            this.SendWindowEventMsg(NetWindowEvent.NCT_MSG_WINDOW_CLOSE);

            // Hiding the tray icon before closing keeps a stale icon from lingering in the
            // notification area.
            notifyIcon.Visible = false;
            // base.Close raises Closing, which hides the icon again, and then Closed.
            base.Close();
        }

        /// <summary>
        /// The background event is sent while the window is still visible, just before it is
        /// hidden.
        /// </summary>
        private void minimize_Click(object sender, RoutedEventArgs e)
        {
            this.SendWindowEventMsg(NetWindowEvent.NCT_MSG_WINDOW_BACKGROUND);

            // Minimize hides the window instead of minimising it. It is restored only through the
            // tray icon, and hidden state makes ShouldSwitchGraph return true.
            Hide();
        }

        private void setting_Click(object sender, RoutedEventArgs e)
        {
            // Opens the settings dialog modally with this window as owner; the handler returns
            // only after the dialog closes.
            new SettingDialog(this)
            {
                Owner = this
            }.ShowDialog();
        }

        /// <summary>
        /// Left click toggles visibility and sends the matching foreground or background event.
        /// Other buttons are ignored.
        /// </summary>
        private void notifyIcon_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only the left button toggles the window; right clicks are left to the NotifyIcon
            // context menu.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (this.Visibility == Visibility.Visible)
                {
                    // Hidden rather than minimised, so ShouldSwitchGraph returns true and newly
                    // arriving data switches to its own view.
                    this.Visibility = System.Windows.Visibility.Hidden;
                    this.SendWindowEventMsg(NetWindowEvent.NCT_MSG_WINDOW_BACKGROUND);
                }
                else
                {
                    this.Visibility = System.Windows.Visibility.Visible;
                    // Activate brings the window to the front after it has been hidden.
                    this.Activate();
                    this.SendWindowEventMsg(NetWindowEvent.NCT_MSG_WINDOW_FOREGROUND);
                }

            }
        }

        private void SessionTreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // The tree can hold both session and sub-session nodes. The two type tests are
            // independent, so a node matching neither leaves the bound value unchanged.
            if (e.NewValue is HdpSessionData)
            {
                HdpSessionData sessionData = e.NewValue as HdpSessionData;
                // NormalizeUnit is applied before binding so that values show in the units chosen
                // in configManager.
                HdpSessionData normalitySessionData = (HdpSessionData)HdpUtility.NormalizeUnit(sessionData);
                // Setting null first forces a change notification. A dependency property does not
                // notify when assigned the same reference again.
                UiHdpPmSubSessionData = null;
                // For a session node the page binds to the normalised session's own sessionData
                // member, not to the session object itself.
                UiHdpPmSubSessionData = normalitySessionData.sessionData;
            }
            if (e.NewValue is HdpSubSessionData)
            {
                HdpSubSessionData subSessionData = e.NewValue as HdpSubSessionData;
                // Sub-session nodes are normalised and bound directly, with the same null-first
                // step.
                HdpSubSessionData normalitySubSessionData = (HdpSubSessionData)HdpUtility.NormalizeUnit(subSessionData);
                UiHdpPmSubSessionData = null;
                UiHdpPmSubSessionData = normalitySubSessionData;
            }
        }


        /// <summary>
        /// Copies the 8-byte handle into a fixed 8-byte buffer. The loop bound guards against a
        /// shorter BitConverter result.
        /// </summary>
        private void SendWindowEventMsg(NetWindowEvent eventType)
        {
            // The handle is read at call time, so this overload works for any event sent once the
            // window has a handle.
            Int64 handle = (Int64)new System.Windows.Interop.WindowInteropHelper(this).Handle;
            
            // The buffer is exactly 8 bytes; GetBytes on an Int64 also returns 8, so every byte is
            // copied.
            byte[] data = new byte[8];
            byte[] handleBytes = System.BitConverter.GetBytes(handle);
            for (int i = 0; i < data.Length && i < handleBytes.Length; i++)
            {
                data[i] = handleBytes[i];
            }

            // Delegates to the overload that finds the stack window and sends the buffer.
            this.SendWindowEventMsg(eventType, data);
        }

        /// <summary>
        /// Sends the event as the message to the stack's window, as ResetEnergy_Click sends its
        /// command, with no command and the given bytes as the data.
        /// </summary>
        private void SendWindowEventMsg(NetWindowEvent eventType, byte[] data)
        {
            // Looked up by class name and title on every send, so a stack window that was
            // recreated is found again.
            int stackHandle = NativeAdapter.MethodStub.GetWindowHandler(TeldetraStackClassName, TeldetraStackWindowTitle);
            // The event value goes out as the message code with 0 as the command;
            // ResetEnergy_Click uses the same call with a real command.
            NativeAdapter.MethodStub.SendData(stackHandle, (int)eventType, 0, data);
        }

        private void MainWindow_MouseMove(object sender, MouseEventArgs e)
        {
            // Closes an open help popup on any mouse move by clearing CurrentHelpPopup and calling
            // ShowTheTip(true) to rebuild it at the new position.
            if (CurrentHelpPopup != null)
            {
                // Only an open popup is rebuilt; a closed one stays closed until ToolTipDialog
                // opens it again.
                bool currentOpenState = CurrentHelpPopup.IsOpen;
                if (currentOpenState == true)
                {
                    // Cleared first so that ShowTheTip picks the popup resource again for the view
                    // currently shown.
                    CurrentHelpPopup = null;
                    ShowTheTip(currentOpenState);
                }
            }
        }

        /// <summary>
        /// The window has a custom title bar, so dragging anywhere with the left button moves it.
        /// Any open tip is closed first.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Any tip closes before DragMove starts, because DragMove does not return until the
            // mouse button is released.
            ShowTheTip(false);
            // DragMove throws unless the left button is pressed, hence the state check.
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        private void MainWindow_StateChanged(object sender, EventArgs e)
        {
        }

        private void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing also runs for the tray Exit item, which does not go through close_Click, so
            // the icon is hidden here as well.
            notifyIcon.Visible = false;
        }




        private void SwitchView_Click(object sender, RoutedEventArgs e)
        {
            // Looks up the view through ButtonViewMap. Only buttons registered in InitUI may be
            // wired to this handler.
            SwitchView(ButtonViewMap[sender as Button]);
        }

        private void SwitchGraph_Click(object sender, RoutedEventArgs e)
        {
            // sender is one of the graph toolbar buttons wired to this handler in InitUI.
            Button clickButton = sender as Button;
            // Finds the view's graph type whose button was clicked. Clicks from buttons not in
            // GraphMethodDict do nothing.
            foreach (KeyValuePair<GraphType, UIGraphData> pair in GraphMethodDict[CurrentView])
            {
                if (pair.Value.graphButton == clickButton)
                {
                    // The matching graph type is shown for the current view, with a new, empty
                    // HdpData as argument.
                    SwitchGraph(CurrentView, pair.Key, new HdpData());
                    return;
                }
            }
        }

        private void SetLanguageClick(object sender, RoutedEventArgs e)
        {
            // sender must be a MenuItem whose Name matches a language file name once each '_'
            // becomes '-'.
            MenuItem clickedItem = sender as MenuItem;
            // Menu item names use '_' (zh_CN) because '-' is not allowed in XAML names. The
            // resource file name uses '-' (zh-CN.xaml).
            SetLanguage(clickedItem.Name.Replace('_', '-'));
            clickedItem.IsChecked = true;

        }

        private void AddUser_Click(object sender, RoutedEventArgs e)
        {
            // The dialog is created with no user, since a new user is being added.
            UserDialog dlg = new UserDialog(this, null);
            dlg.Owner = this;
            // dialogType selects the add behaviour; AddUserHandler carries the entered user into
            // userManager.AddUser.
            dlg.dialogType = UserDialog.DialogType.AddUser;

            dlg.Title = lastLanguage["Add_User"] as string;
            dlg.Label_Title.Content = lastLanguage["Add_User"] as string;
            
            // Removing the handler before adding it keeps it from being attached twice.
            dlg.AddUserHandler -= userManager.AddUser;
            dlg.AddUserHandler +=userManager.AddUser;
            // CenterScreen places the dialog in the middle of the screen regardless of where the
            // owner window is.
            dlg.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            dlg.ShowDialog();

            // After the dialog closes, keyboard focus returns to the list item of the current
            // user.
            FocusToUserList();
        }

        private void EditUser_Click(object sender, RoutedEventArgs e)
        {
            // The dialog is created with the current user so its fields show that user's data for
            // editing.
            UserDialog dlg = new UserDialog(this, userManager.CurrentUser);
            dlg.dialogType = UserDialog.DialogType.EditUser;
            dlg.Title = lastLanguage["Edit_User"] as string;
            dlg.Label_Title.Content = lastLanguage["Edit_User"] as string;

            dlg.EditUserHandler -= userManager.EditUser;
            dlg.EditUserHandler += userManager.EditUser;
            dlg.WindowStartupLocation = WindowStartupLocation.CenterScreen;
           
            dlg.ShowDialog();


            FocusToUserList();
        }

        private void DeleteUser_Click(object sender, RoutedEventArgs e)
        {
            int index = UserListBox.SelectedIndex;
            // At least one user must remain, so deleting the last one is refused with a notice.
            if (UserListBox.Items.Count ==1 )
            {
                // The notice is modal, and the method returns without opening the delete dialog.
                new InfoDialog(this, true)
                {
                    Title = lastLanguage["Notice"] as string,
                    InfoText = { Text = lastLanguage["OneUserAtLeast"] as string},
                    Owner = this
                }.ShowDialog();
                return;
            }

            UserDialog dlg = new UserDialog(this, userManager.CurrentUser);
            dlg.dialogType = UserDialog.DialogType.DeleteUser;
            dlg.Title = lastLanguage["Delete_User"] as string;
            dlg.Label_Title.Content = lastLanguage["Delete_User"] as string;
            // All three fields are read-only, so the dialog only shows which user is about to be
            // deleted.
            dlg.TB_UserName.IsReadOnly = true;
            dlg.TB_Memo1.IsReadOnly = true;
            dlg.TB_Memo2.IsReadOnly = true;
            dlg.Owner = this;
            // Deletion itself happens through DeleteUserHandler in userManager, not in this
            // method.
            dlg.DeleteUserHandler -= userManager.DeleteUser;
            dlg.DeleteUserHandler +=userManager.DeleteUser;
            dlg.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            dlg.ShowDialog();

            FocusToUserList();
        }

        private void Export_Click(object sender, RoutedEventArgs e)
        {
        }

        private void Option_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Makes the newly selected item the current user for the whole window: after an optional
        /// confirmation, every data manager, the toolbar labels and the list focus follow it.
        /// </summary>
        private void UserListBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Ignores changes that only remove a selection, such as the list being cleared.
            if (e.AddedItems.Count == 0) return;
          
            // RemovedItems is empty for the first selection made in the constructor, so no
            // confirmation is asked then.
            if (e.RemovedItems.Count != 0)
            {
                InfoDialog infoDlg = new InfoDialog(this, false);
                infoDlg.Title = lastLanguage["Notice"] as string;

                // The list allows a single selection, so index 0 of each list is the one user
                // removed and the one added.
                UserInfo prevUser = e.RemovedItems[0] as UserInfo;
                UserInfo currentUser = e.AddedItems[0] as UserInfo;
                // Confirmation is asked only when leaving the active user. Choosing cancel
                // re-selects prevUser, which raises this handler again with prevUser added.
                if (userManager.CurrentUser == prevUser )
                {
                    // This prompt is fixed English text, unlike the dialog title, which comes from
                    // the language dictionary.
                    infoDlg.InfoText.Text = String.Format("Are you sure to switch from user {0} to user {1} ?", prevUser.Name, currentUser.Name);
                    infoDlg.Owner = this;
                    infoDlg.ShowDialog();
                    // When OK was not clicked, the selection is rolled back and nothing else
                    // changes.
                    if (infoDlg.OKClicked == false) 
                    {
                        // In the handler call this raises, the removed item is the rejected user
                        // rather than CurrentUser, so no prompt appears and prevUser is simply set
                        // as current again.
                        UserListBox.SelectedItem = prevUser;
                        return;
                    }
                }
            }
            
            // Every data manager is pointed at the same user before any load, so graphs never mix
            // users.
            userManager.CurrentUser = e.AddedItems[0] as UserInfo;
            bwDataManager.CurrentUser = userManager.CurrentUser;
            bpDataManager.CurrentUser = userManager.CurrentUser;
            tmDataManager.CurrentUser = userManager.CurrentUser;
            gmDataManager.CurrentUser = userManager.CurrentUser;
            pmDataManager.CurrentUser = userManager.CurrentUser;
            hrDataManager.CurrentUser = userManager.CurrentUser;
            // Only body-weight data for the current year is loaded eagerly here.
            bwDataManager.LoadData(DateTime.Now.Year);
            // A null or empty name or memo displays as empty text.
            Toolbar_Label_Current_Name.Content = string.IsNullOrEmpty(userManager.CurrentUser.Name) ? string.Empty : userManager.CurrentUser.Name;
            Toolbar_Label_Current_Memo1.Content = string.IsNullOrEmpty(userManager.CurrentUser.Memo1) ? string.Empty : userManager.CurrentUser.Memo1;
            Toolbar_Label_Current_Memo2.Content = string.IsNullOrEmpty(userManager.CurrentUser.Memo2) ? string.Empty : userManager.CurrentUser.Memo2;
            FocusToUserList();
        }

        /// <summary>
        /// Tray menu Show: unlike a left click on the icon, this sends no foreground event to the
        /// stack.
        /// </summary>
        private void showWindowItem_Click(object s, EventArgs e)
        {
            Visibility = Visibility.Visible;
            Activate();
        }

        private void exitItem_Click(object s, EventArgs e)
        {
            // Exit closes the window; the Closing handler then hides the tray icon.
            base.Close();
        }

        /// <summary>
        /// Runs on a native thread. Send blocks until the UI thread has handled the data, so the
        /// data pointer is read while the native side still owns it. 65535 is an in-process message
        /// id: wParam carries the data pointer and lParam the length.
        /// </summary>
        private void HdpDataArriveHandler(uint eventType, IntPtr data, uint dataLen, IntPtr context)
        {
            bool canHandled = false;
            // Send rather than Post: the callback thread waits until WndProc has finished on the
            // UI thread. eventType and context are not passed on, and the handled flag is
            // discarded after the call.
            SynchronizationContext.Send((s) => this.WndProc(IntPtr.Zero, 65535, data, (IntPtr)(long)dataLen, ref canHandled), null);
        }

        /// <summary>
        /// Process all windows message 
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="msg"></param>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        /// <param name="handled"></param>
        /// <returns></returns>
        protected IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // The LE dispatcher runs first and consumes setting and response messages. Everything
            // else falls through to the device-data parse below.
            if (LeDataHandlerDispatcher(msg, wParam, lParam) == true)
            {
                // Zero is returned on every path; the return value does not signal whether a
                // message was handled.
                return IntPtr.Zero;
            }

            // A fresh block is created per message and filled from the data pointer by
            // FromDataBlock.
            Phd_UI_I_EX pExtPhdData = new Phd_UI_I_EX();
            COPYDATASTRUCT copyData;
            switch (msg)
            {
                // The copied data is only valid while this message is being handled, so it is
                // parsed and dispatched before WndProc returns.
                case 74: // WM_COPYDATA
                    {
                        // WM_COPYDATA: lParam points to a COPYDATASTRUCT whose lpData holds the
                        // data block.
                        copyData = (COPYDATASTRUCT)Marshal.PtrToStructure(lParam, typeof(COPYDATASTRUCT));
                        // FromDataBlock reads the device block from lpData into the fields that
                        // HdpDataHandlerDispatcher then inspects, starting with dwCmd.
                        pExtPhdData.FromDataBlock(copyData.lpData);
                        HdpDataHandlerDispatcher(pExtPhdData);
                        break;
                    }
                case 65535:
                    {
                        // From HdpDataArriveHandler: wParam is the native data pointer; the length
                        // carried in lParam is not used by this parse.
                        pExtPhdData.FromDataBlock(wParam);
                        HdpDataHandlerDispatcher(pExtPhdData);
                        break;
                    }
            }
            // Any other message is ignored here and continues to normal window processing.
            return IntPtr.Zero;
        }

        /// <summary>
        /// Blood-pressure readings may arrive in parts: they are buffered in tmpDict by timestamp,
        /// complete ones are stored for their year, and the newest buffered reading is shown.
        /// </summary>
        protected void BpDataHandler(Phd_UI_I_EX data)
        {
            // Incoming records are merged by timestamp, because a reading can arrive split across
            // several records.
            if (data.BloodPressure.entryCount > 0)
            {
                // entryCount bounds the indexer; records are visited in the order they appear in
                // the block.
                for (int i = 0; i < data.BloodPressure.entryCount; i++)
                {
                    NetBloodPressureRecord record = data.BloodPressure[i];
                    HdpBloodPressureData outHdpData = HdpUtility.ToBloodPressureData(record);
                    // The converted reading's own timestamp is the merge key, so parts of one
                    // reading combine only if they carry exactly equal times.
                    DateTime dt = outHdpData.dateTime;
                    // Records whose conversion or merge throws InvalidCastException are skipped
                    // individually; the rest of the batch continues.
                    try
                    {
                        // Worked example: two records with equal timestamps arrive in one batch.
                        // The first is added, the second is merged into it; if the merged entry
                        // then reports IsFullData, it is saved and removed below. A lone part with
                        // another time stays buffered for a later batch.
                        if (tmpDict.ContainsKey(dt))
                        {
                            tmpDict[dt] = HdpUtility.MergeToBloodPressureData(tmpDict[dt], outHdpData);
                        }
                        else
                        {
                            tmpDict.Add(dt, outHdpData);
                        }
                    }
                    catch (InvalidCastException)
                    {
                    }
                }
                // Newest entry seen in the buffer, which may still be a partial reading.
                HdpBloodPressureData tempData = null;
                // Keys of complete readings, removed only after enumeration has finished.
                List<DateTime> rmKeys = new List<DateTime>();
                // Full readings are saved and their keys collected. They are removed after the
                // loop because a Dictionary cannot be changed while it is being enumerated.
                foreach (KeyValuePair<DateTime, HdpBloodPressureData> pair in tmpDict)
                {
                    if (pair.Value.IsFullData())
                    {
                        rmKeys.Add(pair.Key);
                    }
                    if (pair.Value.IsFullData())
                    {
                        // AddData is followed by SaveData for this one year, so a reading is
                        // written as soon as it is complete.
                        bpDataManager.AddData(pair.Key, pair.Value);
                        // Saves only the year of this reading.
                        bpDataManager.SaveData(new List<int>() { pair.Key.Year });
                    }

                    // The newest entry, full or partial, becomes the displayed reading.
                    if (tempData == null || tempData.dateTime < pair.Value.dateTime)
                    {
                        // Entries are compared by each reading's dateTime; the latest one wins.
                        tempData = pair.Value;
                    }
                }
                // If tmpDict is empty, tempData stays null before NormalizeUnit is called. A
                // failed unit conversion falls back to showing the raw value.
                try
                {
                    UiHdpBpData = null;
                    UiHdpBpData = HdpUtility.NormalizeUnit(tempData);
                }
                catch (InvalidCastException)
                {
                    UiHdpBpData = tempData;
                }
                // Complete readings leave the buffer here, after they have been displayed and
                // saved.
                foreach (DateTime dt in rmKeys)
                {
                    tmpDict.Remove(dt);
                }
                // Reruns the blood-pressure method for CurrentGraph so the new reading appears,
                // before the balloon is shown.
                RedrawCurrentGraph(ViewType.BloodPressureView);
                ShowBalloonTip(FindResource("BpDataReceived") as string, balloonFadeTime);
            }

        }

        /// <summary>
        /// Each body-weight record is converted, stored and saved on its own, so one bad record
        /// does not stop the rest of the batch.
        /// </summary>
        protected void BwDataHandler(Phd_UI_I_EX data)
        {
            if (data.BodyWeight.entryCount > 0)
            {
                bool isDataArrive = false;
                IList<int> yearList = new List<int>();
                for (int i = 0; i < data.BodyWeight.entryCount; i++)
                {
                    NetBWRecord record = data.BodyWeight[i];
                    try
                    {
                        // A failed conversion throws InvalidCastException, and the catch below
                        // skips only this record.
                        HdpBodyWeightData outHdpData = HdpUtility.ToBodyWeightData(record);

                        // The timestamp comes from the record's AbsTime, not from the converted
                        // object.
                        DateTime dt = HdpUtility.ToDateTime(data.BodyWeight[i].BwWeight.AbsTime);
                        // The reading is added under the AbsTime timestamp and then saved for that
                        // year only.
                        bwDataManager.AddData(dt, outHdpData);
                        if (yearList.Contains(dt.Year) == false)
                        {
                            yearList.Add(dt.Year);
                        }
                        
                        // Saves right after each record, so earlier records stay stored if a later
                        // one fails.
                        bwDataManager.SaveData(new List<int>() { dt.Year });
                        // The displayed weight follows every converted record, so the last good
                        // record in the batch is what remains shown.
                        UiHdpBwData = null;

                        UiHdpBwData = HdpUtility.NormalizeUnit(outHdpData);
                        // The graph and balloon are updated only if at least one record converted.
                        isDataArrive = true;
                    }
                    catch (InvalidCastException)
                    {
                    }


                }

                if (isDataArrive == true)
                {
                    // Nothing is redrawn or announced when every record in the batch failed.
                    RedrawCurrentGraph(ViewType.BodyWeightView);
                    ShowBalloonTip(FindResource("BwDataReceived") as string, balloonFadeTime);
                }
            }

        }

        /// <summary>
        /// Fitness data arrives as one structure rather than a list. It is shown, added under its
        /// dateTime and saved for that year; an InvalidCastException anywhere skips the remaining
        /// steps.
        /// </summary>
        protected void CfDataHandler(Phd_UI_I_EX data)
        {
            try
            {
                HdpCardioFitnessEx outData = HdpUtility.ToHdpCardioFitnessEx(data.CardioFitness);
                UiHdpPmData = null;
                // The page binds to the normalised value; AddData below receives outData.
                UiHdpPmData = HdpUtility.NormalizeUnit(outData);
                pmDataManager.AddData(outData.dateTime, outData);


                // Round-trips the data through GetBytes and ParseBytes. The result is discarded
                // and any failure ignored.
                try
                {
                    // GetBytes and ParseBytes run here only as a check; any exception is ignored
                    // and does not affect storage or display.
                    byte[] bytes = outData.GetBytes(); 
                    HdpCardioFitnessEx parsedData = new HdpCardioFitnessEx();
                    parsedData.ParseBytes(bytes);
                }
                catch (Exception)
                {
                }

                // Stored by the year of the session's dateTime.
                pmDataManager.SaveData(new List<int>() { outData.dateTime.Year });

                // Reruns the pedometer method for CurrentGraph so the new session appears.
                RedrawCurrentGraph(ViewType.PedometerView);
                // Clearing SelectedValuePath resets which member of the selected item the tree
                // reports as its selected value.
                SessionTreeView.SelectedValuePath = string.Empty;
                ShowBalloonTip(FindResource("PmDataReceived") as string, balloonFadeTime);

            }
            catch (InvalidCastException)
            {
            }
        }

        /// <summary>
        /// One thermometer record can expand into several readings. Each one is shown, and stored
        /// and saved for its year unless the record is marked temporary.
        /// </summary>
        protected void TmDataHandler(Phd_UI_I_EX data)
        {
            if (data.Thermometer.entryCount > 0)
            {
                IList<int> yearList = new List<int>();
                bool isDataArrive = false;
                for (int i = 0; i < data.Thermometer.entryCount; i++)
                {
                    try
                    {
                        NetTMRecord record = data.Thermometer[i];
                        // ToThermometerData returns a list; an empty list adds and shows nothing
                        // for this record.
                        List<HdpThermometerData> outHdpDataList = HdpUtility.ToThermometerData(record);
                        foreach (HdpThermometerData outHdpData in outHdpDataList)
                        {
                            DateTime dt = outHdpData.dateTime;
                            // Temporary readings are displayed but never stored or saved.
                            if (record.IsTemporaryData == false)
                            {
                                // Only readings from non-temporary records reach tmDataManager,
                                // each saved under its own year.
                                tmDataManager.AddData(outHdpData.dateTime, outHdpData);
                                if (yearList.Contains(dt.Year) == false)
                                {
                                    yearList.Add(dt.Year);
                                }
                                
                                tmDataManager.SaveData(new List<int>() { dt.Year });
                            }

                            // The temperature is shown without NormalizeUnit, unlike the other
                            // device types.
                            UiHdpBtData = null;
                            UiHdpBtData = outHdpData;
                            isDataArrive = true;
                        }

                    }
                    catch (InvalidCastException)
                    {
                    }
                }

                // Graph and balloon follow only if at least one reading was shown, temporary or
                // not.
                if (isDataArrive == true)
                {
                    RedrawCurrentGraph(ViewType.BodyTempView);
                    ShowBalloonTip(FindResource("BtDataReceived") as string, balloonFadeTime);
                }
            }

        }

        /// <summary>
        /// Heart-rate records are converted and displayed one by one; there is no graph redraw or
        /// balloon for them in this handler.
        /// </summary>
        protected void HrDataHandler(Phd_UI_I_EX data)
        {
            if (data.HeartRate.entryCount > 0)
            {
                
                // Heart-rate readings are only displayed; nothing is added to hrDataManager here.
                for (int i = 0; i < data.HeartRate.entryCount; i++)
                {
                    try
                    {
                        NetHeartRateRecord record = data.HeartRate[i];
                        HdpHeartRateData outData = HdpUtility.ToHeartRateData(record);


                        UiHdpHrData = null;
                        // After the loop, the last converted record is the one shown.
                        UiHdpHrData = outData;
                    }
                    catch (InvalidCastException)
                    {
                    }
                }
            }

        }

        /// <summary>
        /// Glucose records are added, saved per year and displayed; the graph of the current view
        /// is redrawn afterwards.
        /// </summary>
        protected void GmDataHandler(Phd_UI_I_EX data)
        {
            if (data.GlucoseMeter.entryCount > 0)
            {
                IList<int> yearList = new List<int>();
                for (int i = 0; i < data.GlucoseMeter.entryCount; i++)
                {
                    NetGMRecord record = data.GlucoseMeter[i];
                    HdpGlucoseMeterData outHdpData = HdpUtility.ToGlucoseData(record);

                    DateTime dt = outHdpData.dateTime;
                    // Each reading is added under its own dateTime, and its year is saved right
                    // away.
                    gmDataManager.AddData(dt, outHdpData);
                    if (yearList.Contains(dt.Year) == false)
                    {
                        yearList.Add(dt.Year);
                    }
                    
                    gmDataManager.SaveData(new List<int>() { dt.Year });
                    // Each record replaces the displayed value, so the last record in the batch
                    // remains shown.
                    UiHdpGlucoseData = outHdpData;
                }
                // Redraws the current view, whichever it is, not a glucose-specific one.
                RedrawCurrentGraph();
                ShowBalloonTip(FindResource("GmDataReceived") as string, balloonFadeTime);
            }
        }

        /// <summary>
        /// Routes a parsed block by dwCmd to exactly one device handler; a command matching none of
        /// the branches is ignored.
        /// </summary>
        protected void HdpDataHandlerDispatcher(Phd_UI_I_EX data)
        {
            // Device status updates are ignored.
            if (data.dwCmd == HdpConsts.HDP_UPDATE_DEV_STATUS)
            {
                return;
            }
            // In every branch the handler runs first, so data is stored and bound before any view
            // switch redraws the graph.
            if (data.dwCmd == HdpConsts.HDP_UPDATE_BP_DATA)
            {
                BpDataHandler(data);
                // Auto-switch to the matching view happens only while the window is hidden (see
                // ShouldSwitchGraph), so the user's choice is not overridden while visible.
                if (ShouldSwitchGraph())
                {
                    SwitchView(ViewType.BloodPressureView);
                }
            }
            else if (data.dwCmd == HdpConsts.HDP_UPDATE_BW_DATA)
            {
                BwDataHandler(data);
                if (ShouldSwitchGraph())
                {
                    SwitchView(ViewType.BodyWeightView);
                }
            }
            else if (data.dwCmd == HdpConsts.HDP_UPDATE_CF_DATA)
            {
                CfDataHandler(data);
                if (ShouldSwitchGraph())
                {
                    SwitchView(ViewType.PedometerView);
                }
            }
            else if (data.dwCmd == HdpConsts.HDP_UPDATE_TM_DATA)// thermometer
            {
                TmDataHandler(data);
                if (ShouldSwitchGraph())
                {
                    SwitchView(ViewType.BodyTempView);
                }
            }
            else if (data.dwCmd == HdpConsts.HDP_UPDATE_GM_DATA)// glucose meter
            {
                GmDataHandler(data);
                if (ShouldSwitchGraph())
                {
                    SwitchView(ViewType.GlucoseView);
                }
            }
            else if (data.dwCmd == HdpConsts.HDP_UPDATE_HEART_RATE)// heart rate
            {
                HrDataHandler(data);
                if (ShouldSwitchGraph())
                {
                    SwitchView(ViewType.HeartRateView);
                }
            }
        }

        /// <summary>
        /// Handles LE replies that come as WM_COPYDATA with a command code in wParam. Returns true
        /// when it consumed the message, and false so WndProc parses it as device data.
        /// </summary>
        protected bool LeDataHandlerDispatcher(int msg, IntPtr wParam, IntPtr lParam)
        {
            // lpData is filled below only for the two accepted message kinds; any other kind
            // returns false before it is read.
            COPYDATASTRUCT copyData = new COPYDATASTRUCT();
            copyData.lpData = new IntPtr(0);

            if (msg == 74) // WM_COPYDATA
            {
                // PtrToStructure copies the COPYDATASTRUCT out of lParam; only lpData is read
                // afterwards.
                copyData = (COPYDATASTRUCT)Marshal.PtrToStructure(lParam, typeof(COPYDATASTRUCT));
            }
            else if (msg == 65535)
            {
                // The callback path stores its pointer, but value below is 0 for it, so WndProc
                // parses the block as device data.
                copyData.lpData = wParam;
            }
            else
            {
                return false;
            }


            // A WM_COPYDATA's wParam is the LE command code, compared with the LE constants; the
            // callback's wParam is its data pointer, not a command. Zero means no command.
            int value = msg == 74 ? (int)wParam : 0;
            // Worked example: a callback message (65535) yields 0 and returns false; a WM_COPYDATA
            // whose wParam equals LeSetDataResponse reaches the branch below and updates the
            // setting dialog.
            if (value == 0)
            {
                return false;
            }

            // Only these four codes are consumed; any other non-zero wParam falls through to the
            // false return at the end.
            if (value == HdpConsts.LeThermoIntervalRange
                || value == HdpConsts.LeThermoIntervalValue
                || value == HdpConsts.LeSetDataResponse
                || value == HdpConsts.LeResetEnergyResponse
                )
            {
                if (value == HdpConsts.LeThermoIntervalRange)
                {
                    // Each branch parses the same NetLeDataEx layout from lpData and reads only
                    // the fields it needs.
                    NetLeDataEx outData = new NetLeDataEx();
                    outData.FromDataBlock(copyData.lpData);
                    
                    // Results are routed to any open LeSettingDialog owned by this window; with
                    // none open they are dropped.
                    foreach (Window win in this.OwnedWindows)
                    {
                        if (win is LeSettingDialog)
                        {
                            LeSettingDialog leSettingDialog = win as LeSettingDialog;
                            // A dialog with an empty Title is skipped.
                            if (leSettingDialog != null && leSettingDialog.Title!=String.Empty)
                            {
                                // A range of 0~0 means the device reports no configurable
                                // interval.
                                if(outData.lowValue!=0 || outData.highValue !=0)
                                    leSettingDialog.IntervalRangeLabel.Content = String.Format("{0}~{1}", outData.lowValue, outData.highValue);
                                else
                                    leSettingDialog.IntervalRangeLabel.Content = "The device does not support setting interval.";
                            }
                            
                        }
                    }
                }
                else if (value == HdpConsts.LeThermoIntervalValue)
                {
                    NetLeDataEx outData = new NetLeDataEx();
                    outData.FromDataBlock(copyData.lpData);
                    foreach (Window win in this.OwnedWindows)
                    {
                        if (win is LeSettingDialog)
                        {
                            LeSettingDialog leSettingDialog = win as LeSettingDialog;
                            // Only a positive interval value is written to the dialog.
                            if (leSettingDialog != null && leSettingDialog.Title != String.Empty && outData.value > 0)
                            {
                                // The interval is written as plain digits into the dialog's text
                                // box.
                                leSettingDialog.IntervalValueText.Text = outData.value.ToString();
                            }
                        }
                    }
                }
                else if (value == HdpConsts.LeSetDataResponse)
                {
                    NetLeDataEx outData = new NetLeDataEx();
                    outData.FromDataBlock(copyData.lpData);
                    foreach (Window win in this.OwnedWindows)
                    {
                        if (win is LeSettingDialog)
                        {
                            LeSettingDialog leSettingDialog = win as LeSettingDialog;
                            if (leSettingDialog != null && leSettingDialog.Title != String.Empty)
                            {
                                // StateCode is a boolean: true reports that the interval was set.
                                if (outData.StateCode)
                                {
                                    leSettingDialog.TipInfo.Content = "Succeed Setting interval value.";
                                }
                                else
                                {
                                    leSettingDialog.TipInfo.Content = "Failed to set interval value.";
                                }
                            }
                        }
                    }
                }
                else if (value == HdpConsts.LeResetEnergyResponse)
                {
                    NetLeDataEx outData = new NetLeDataEx();
                    outData.FromDataBlock(copyData.lpData);
                    if (outData.StateCode)
                    {
                        // The result label lives on this window, so the reply is shown even when
                        // no dialog is open.
                        ResetEnergyResultLabel.Content = "Reset Energy Value Succeed!";
                    }
                    else
                    {
                        ResetEnergyResultLabel.Content = "Reset Energy Value Failed!";
                    }

                }
                // Returning true stops WndProc from also parsing this message as device data.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Loads Resource/langs/&lt;name&gt;.xaml. If loading fails, the current language stays
        /// unchanged.
        /// </summary>
        public void SetLanguage(string currentLang)
        {
            // Language files are XAML resource dictionaries compiled into this assembly under
            // Resource/langs.
            string uri = "/RENVOTIX.HDP.UI;component/Resource/langs/";
            System.Windows.ResourceDictionary newDictionary = null;
            try
            {
                // A missing or invalid file makes LoadComponent throw; the empty catch leaves
                // newDictionary null, so nothing below runs.
                newDictionary = System.Windows.Application.LoadComponent(new Uri(uri + currentLang + ".xaml", UriKind.Relative)) as ResourceDictionary;
            }
            catch
            {
            }
            if (newDictionary != null)
            {
                // The previous dictionary is removed before the new one is added, so lookups
                // resolve only to the new language.
                if (System.Windows.Application.Current.Resources.MergedDictionaries.Contains(lastLanguage))
                {
                    // On the first call lastLanguage is null, Contains returns false, and nothing
                    // is removed.
                    System.Windows.Application.Current.Resources.MergedDictionaries.Remove(lastLanguage);
                }
                // Merging into application resources lets elements that use DynamicResource
                // references in every window pick up the new strings.
                System.Windows.Application.Current.Resources.MergedDictionaries.Add(newDictionary);
                lastLanguage = newDictionary;
                LastLanguageName = currentLang;
                // Flow direction follows the language, for right-to-left scripts.
                this.FlowDirection = 
                    ConfigManager.GetFlowDirection(LastLanguageName);
                // Unit text and bound values are rebuilt so the new language's strings appear.
                RefershDataUnit();
                
            }
        }

        /// <summary>
        /// Deletes stored data of one type for the current user through the matching data manager.
        /// </summary>
        public void DeleteAllData(DataType dataType)
        {
            switch (dataType)
            {
                case DataType.BloodPressure:
                    bpDataManager.DeleteData(userManager.CurrentUser);
                    // A disabled view button marks the view currently shown; only then is the
                    // graph cleared and the displayed value reset.
                    if (BloodPressureView.IsEnabled == false)
                    {
                        BloodPressureGraphCtrl.ClearGraph();
                        UiHdpBpData = null;
                    }
                    break;
                case DataType.BodyWeight:
                    bwDataManager.DeleteData(userManager.CurrentUser);
                    if (BodyWeightView.IsEnabled == false)
                    {
                        BodyWeightGraphCtrl.ClearGraph();
                        UiHdpBwData = null;
                    }
                    break;
                case DataType.BodyTemperature:
                    tmDataManager.DeleteData(userManager.CurrentUser);
                    if (BodyTempView.IsEnabled == false)
                    {
                        BodyTempGraphCtrl.ClearGraph();
                        UiHdpBtData = null;
                    }
                    break;
                case DataType.Pedometer:
                    pmDataManager.DeleteData(userManager.CurrentUser);
                    if (PedometerView.IsEnabled == false)
                    {
                        PedometerGraphCtrl.ClearGraph();
                        UiHdpPmData = null;
                        // For the pedometer view both the session and the sub-session values are
                        // cleared.
                        UiHdpPmSubSessionData = null;
                    }
                    break;
                case DataType.GlucoseMeter:
                    gmDataManager.DeleteData(userManager.CurrentUser);
                    if (GlucoseView.IsEnabled == false)
                    {
                        GlucoseGraphCtrl.ClearGraph();
                        UiHdpGlucoseData = null;
                    }
                    break;
                case DataType.HeartRate:
                    hrDataManager.DeleteData(userManager.CurrentUser);
                    if (HeartRateView.IsEnabled == false)
                    {
                        HeartRateGraphCtrl.ClearGraph();
                        UiHdpHrData = null;
                    }
                    break;
            }
        }

        /// <summary>
        /// value is the balloon text, and miliSeconds the requested display time.
        /// </summary>
        private void ShowBalloonTip(string value, int miliSeconds)
        {
            // Balloons are shown only when the setting ShowBallonTips is above zero.
            if (notifyIcon != null && configManager.ShowBallonTips > 0)
            {
                notifyIcon.BalloonTipText = value;
                // The timeout is only a request; the operating system decides how long the balloon
                // actually stays.
                notifyIcon.ShowBalloonTip(miliSeconds);
            }
        }

        /// <summary>
        /// Left and Right move the anchor date by 7 days, Up and Down by one month. Other keys do
        /// nothing.
        /// </summary>
        private void window_KeyUp(object sender, KeyEventArgs e)
        {
            // Worked example: with a weekly graph shown, Left moves the anchor back 7 days; Down
            // moves it one month forward whatever span the graph uses.
            int addDays= 0;
            if (e.Key == Key.Left)
            {
                addDays = -7;
                dateTime = dateTime.AddDays(addDays);
            }
            else if (e.Key == Key.Right)
            {
                addDays = 7;
                dateTime = dateTime.AddDays(addDays);
            }
            else if (e.Key == Key.Down)
            {
                // Down moves forward in time and Up moves back.
                dateTime = dateTime.AddMonths(1);
            }
            else if (e.Key == Key.Up)
            {
                dateTime = dateTime.AddMonths(-1);
            }
            else
            {
                return;
            }
           
            // Only the graph of the current view reloads for the new anchor date.
            ReferseGraphByDate();

        }

        private void LEInvervalSetting_Click(object sender, RoutedEventArgs e)
        {
            // The dialog is owned by this window, so LeDataHandlerDispatcher finds it in
            // OwnedWindows and writes interval replies into it.
            LeSettingDialog dlg = new LeSettingDialog(this);
            dlg.Owner = this;
            dlg.ShowDialog();
        }

        private void ResetEnergy_Click(object sender, RoutedEventArgs e)
        {

            // Finds the native stack's window by class name and title and sends it a reset-energy
            // command. The result arrives later as LeResetEnergyResponse.
            int stackHandle = NativeAdapter.MethodStub.GetWindowHandler(TeldetraStackClassName, TeldetraStackWindowTitle);
            // An empty payload: the command code alone asks for the reset.
            NetLeDataEx data = new NetLeDataEx();
            
            // The result label is cleared before sending so an old result is not mistaken for the
            // new one.
            ResetEnergyResultLabel.Content=string.Empty;

            // NCT_MSG_WINDOW_FROM_CSP carries the command in the third argument, where window
            // events pass 0.
            NativeAdapter.MethodStub.SendData(stackHandle, (int)NetWindowEvent.NCT_MSG_WINDOW_FROM_CSP, HdpConsts.LeResetEnergyValue, data);
        }

        private void window_Closed(object sender, EventArgs e)
        {
            // Sends the close event to the stack and hides the tray icon once the window has
            // closed.
            this.SendWindowEventMsg(NetWindowEvent.NCT_MSG_WINDOW_CLOSE);
            notifyIcon.Visible = false;
            base.Close();
        }

        #region Graph Proccessor
        /// <summary>
        /// Reloads the current view's graph for the moved anchor date and the current span, loading
        /// the years before and after the anchor for each device view except glucose.
        /// </summary>
        private void ReferseGraphByDate()
        {
            // DebugLabel shows the anchor date in the current culture's short date format.
            DebugLabel.Content = dateTime.ToShortDateString();
            if (CurrentView == ViewType.BodyWeightView)
            {
                // Loads the previous, current and next year so a weekly or monthly window crossing
                // a year boundary still has data.
                Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> allDataDict = bwDataManager.GetDataDict(new List<int>() { dateTime.Year - 1, dateTime.Year, dateTime.Year + 1 });
                // GetDisplayData returns one entry per column, so its Count becomes ColumnCount;
                // the weight values use the configured unit.
                Dictionary<int, IList<DataRange>> displayBwData = HdpUtility.GetDisplayData(allDataDict, dateTime, CurrentGraph, "Weight", string.Empty, (UnitType)configManager.BodyWeightUnit);

                BodyWeightGraphCtrl.BWValueList = displayBwData;
                BodyWeightGraphCtrl.ColumnCount = displayBwData.Count;
                SetHCoordinateText(BodyWeightGraphCtrl);
                // DrawAll runs after ColumnCount and the axis labels are set, so it draws with the
                // new layout.
                BodyWeightGraphCtrl.DrawAll();
            }
            else if (CurrentView == ViewType.BloodPressureView)
            {
                Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> allDataDict = bpDataManager.GetDataDict(new List<int>() { dateTime.Year - 1, dateTime.Year, dateTime.Year + 1 });
                Dictionary<int, IList<DataRange>> displayBpData = HdpUtility.GetDisplayData(allDataDict, dateTime, CurrentGraph, "HighValue", "LowValue", (UnitType)configManager.BloodPressureUnit);
                BloodPressureGraphCtrl.BPValueList = displayBpData;
                // Pulse values get their own list over the same anchor and span.
                BloodPressureGraphCtrl.PulseValueList = HdpUtility.GetDisplayData(allDataDict, dateTime, CurrentGraph, "PulseValue", string.Empty);
                BloodPressureGraphCtrl.ColumnCount = displayBpData.Count;
                SetHCoordinateText(BloodPressureGraphCtrl);
                BloodPressureGraphCtrl.DrawAll();
            }
            else if (CurrentView == ViewType.BodyTempView)
            {
                Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> allDataDict = tmDataManager.GetDataDict(new List<int>() { dateTime.Year - 1, dateTime.Year, dateTime.Year + 1 });
                Dictionary<int, IList<DataRange>> displayBtData = HdpUtility.GetDisplayData(allDataDict, dateTime, CurrentGraph, "Temperature", string.Empty, (UnitType)configManager.BodyTemperatureUnit);

                BodyTempGraphCtrl.BWValueList = displayBtData;
                BodyTempGraphCtrl.ColumnCount = displayBtData.Count;
                SetHCoordinateText(BodyTempGraphCtrl);
                BodyTempGraphCtrl.DrawAll();
            }
            else if (CurrentView == ViewType.PedometerView)
            {
                Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> allDataDict = pmDataManager.GetDataDict(new List<int>() { dateTime.Year - 1, dateTime.Year, dateTime.Year + 1 });
                Dictionary<int, IList<DataRange>> displayPmData = HdpUtility.GetDisplayData(allDataDict, dateTime, CurrentGraph, "DistanceStep", string.Empty, (UnitType)configManager.ValidStepsUnit);

                PedometerGraphCtrl.PMValueList = displayPmData;
                PedometerGraphCtrl.ColumnCount = displayPmData.Count;
                SetHCoordinateText(PedometerGraphCtrl);
                PedometerGraphCtrl.DrawAll();
            }
            else if (CurrentView == ViewType.HeartRateView)
            {
                Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> allDataDict = hrDataManager.GetDataDict(new List<int>() { dateTime.Year - 1, dateTime.Year, dateTime.Year + 1 });
                Dictionary<int, IList<DataRange>> displayHrData = HdpUtility.GetDisplayData(allDataDict, dateTime, CurrentGraph, "", string.Empty, (UnitType)configManager.HeartRateUnit);

                HeartRateGraphCtrl.BWValueList = displayHrData;
                HeartRateGraphCtrl.ColumnCount = displayHrData.Count;
                SetHCoordinateText(HeartRateGraphCtrl);
                HeartRateGraphCtrl.DrawAll();
            }
            else if (CurrentView == ViewType.GlucoseView)
            {
                // Glucose reloads through RedrawCurrentGraph, whose graph methods read dateTime
                // themselves.
                RedrawCurrentGraph();
            }
        }
        #endregion //Graph Processor

        /// <summary>
        /// The graph button currently shown is disabled, so the first disabled span button gives
        /// the span: 0 weekly, 1 monthly, 2 yearly. Views are checked in a fixed order, and with
        /// none matching the result is 0.
        /// </summary>
        private int GetGraphSpanType()
        {
            // Worked example: blood pressure shown with its monthly button disabled returns 1, so
            // NextGraph_Click moves the anchor by one month.
            if(BloodPressureView.IsEnabled == false)
            {
                if (BPWeekly.IsEnabled == false) return 0;
                if (BPMonthly.IsEnabled == false) return 1;
                if (BPYearly.IsEnabled == false) return 2;

            }
            
            if (BodyWeightView.IsEnabled == false)
            {
                if (BodyWeightWeekly.IsEnabled == false) return 0;
                if (BodyWeightMonthly.IsEnabled == false) return 1;
                if (BodyWeightYearly.IsEnabled == false) return 2;
            }
            
            if (PedometerView.IsEnabled == false)
            {
                if (PedometerWeekly.IsEnabled == false) return 0;
                if (PedometerMonthly.IsEnabled == false) return 1;
                if (PedometerYearly.IsEnabled == false) return 2;
            }

            if (BodyTempView.IsEnabled == false)
            {
                if (BodyTempWeekly.IsEnabled == false) return 0;
                if (BodyTempMonthly.IsEnabled == false) return 1;
                if (BodyTempYearly.IsEnabled == false) return 2;
            }

            if (HeartRateView.IsEnabled == false)
            {
                if (HeartRateWeekly.IsEnabled == false) return 0;
                if (HeartRateMonthly.IsEnabled == false) return 1;
                if (HeartRateYearly.IsEnabled == false) return 2;
            }

            if (GlucoseView.IsEnabled == false)
            {
                if (GlucoseWeekly.IsEnabled == false) return 0;
                if (GlucoseMonthly.IsEnabled == false) return 1;
                if (GlucoseYearly.IsEnabled == false) return 2;
            }

            // Also reached when a data or list page is shown, since those buttons are not among
            // the three tested, so Next and Last step by 7 days there.
            return 0;
            
        }

        /// <summary>
        /// Show Next Graph clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NextGraph_Click(object sender, RoutedEventArgs e)
        {
            // Moves the anchor by one span: 7 days, one month or one year.
            int spanType = GetGraphSpanType();

            if (spanType == 0)
            {
                dateTime = dateTime.AddDays(7);
            }
            else if (spanType == 1)
            {
                dateTime = dateTime.AddMonths(1);
            }
            else if (spanType == 2)
            {
                dateTime = dateTime.AddYears(1);
            }

            // Redraws with the moved anchor; the title label updates inside SetHCoordinateText.
            ReferseGraphByDate();

        }

        private void LastGraph_Click(object sender, RoutedEventArgs e)
        {
            // Mirror of NextGraph_Click: the same span, moved backwards.
            int spanType = GetGraphSpanType();

            if (spanType == 0)
            {
                dateTime = dateTime.AddDays(-7);
            }
            else if (spanType == 1)
            {
                dateTime = dateTime.AddMonths(-1);
            }
            else if (spanType == 2)
            {
                dateTime = dateTime.AddYears(-1);
            }

            ReferseGraphByDate();
        }


        private bool ShouldSwitchGraph()
        {
            // Only Hidden counts, as set by minimize_Click and the tray toggle; a minimised window
            // keeps Visibility Visible, so this returns false.
            bool isSwitch = false;
            if (this.Visibility == System.Windows.Visibility.Hidden)
            {
                isSwitch = true;
            }
            return isSwitch;
        }


        /// <summary>
        /// action is 0 for mouse leave, 1 for mouse over and 2 for mouse move.
        /// </summary>
        private void ToolTipDialog(int action, int columnIndex, int rodIndex, Point point)
        {
            // Column and rod are stored first because ShowTheTip reads them to pick the reading.
            CurrentRodIndex = rodIndex;
            CurrentColumn = columnIndex;
            // Worked example: the pointer enters column 3, rod 0 (action 1) and the tip opens for
            // that reading; moving inside it (action 2) rebuilds it; leaving (action 0) closes it.
            if (action == 0)//onMouseLeave
            {
                ShowTheTip(false);
            }
            else if (action == 1)//onMouseOver
            {
                ShowTheTip(true);
            }
            else if (action == 2)//onMouseMove
            {
                ShowTheTip(true);
            }
        }

        private void SwitchToDateDetial( int columnIndex, int rodIndex)
        {
            // The picked reading is bound to the view's data page; in the body temperature and
            // heart rate views nothing is bound, and only the page switch happens.
            if (CurrentView == ViewType.BloodPressureView)
            {
                // Indices refer to HdpUtility.LastHdpData, filled by the most recent
                // GetDisplayData call.
                UiHdpBpData = HdpUtility.LastHdpData[columnIndex][rodIndex] as HdpBloodPressureData;
            }
            else if (CurrentView == ViewType.BodyWeightView)
            {
                // The as cast yields null when the stored item is of another type, which empties
                // the page.
                UiHdpBwData = HdpUtility.LastHdpData[columnIndex][rodIndex] as HdpBodyWeightData;
            }
            else if (CurrentView == ViewType.PedometerView)
            {
                UiHdpPmData = HdpUtility.LastHdpData[columnIndex][rodIndex] as HdpCardioFitnessEx;
            }
            else if (CurrentView == ViewType.GlucoseView)
            {
                UiHdpGlucoseData = HdpUtility.LastHdpData[columnIndex][rodIndex] as HdpGlucoseMeterData;
            }
            // After choosing a column the view switches to the single-reading DATA page.
            SwitchGraph(CurrentView, GraphType.DataGraph, null);
        }


        /// <summary>
        /// The popup currently used for graph tips; ShowTheTip replaces it and MainWindow_MouseMove
        /// reads and clears it.
        /// </summary>
        private Popup CurrentHelpPopup { get; set; }

        /// <summary>
        /// true picks the popup for the shown view, binds it to the reading under the pointer and
        /// opens it; false closes the current popup.
        /// </summary>
        private void ShowTheTip(Boolean show)
        {
            if (show)
            {
                // The popup template depends on which view button is disabled, meaning the view
                // currently shown.
                if(BloodPressureView.IsEnabled == false)
                {
                    // The popups are resources of stackPanel, so the same instances are reused
                    // each time a tip opens.
                    CurrentHelpPopup = stackPanel.Resources["BpToolTip"] as Popup;
                }else if(BodyWeightView.IsEnabled == false)
                {
                    CurrentHelpPopup = stackPanel.Resources["BwToolTip"] as Popup;
                }else if(PedometerView.IsEnabled == false)
                {
                    CurrentHelpPopup = stackPanel.Resources["PmToolTip2"] as Popup;
                }
                else if (GlucoseView.IsEnabled == false)
                {
                    CurrentHelpPopup = stackPanel.Resources["GmToolTip"] as Popup;
                }
                // Popup resources are set explicitly so the popup picks up the current language
                // dictionary.
                CurrentHelpPopup.Resources = Application.Current.Resources;
                // DataContext is reset first so the new value replaces the previous binding
                // source.
                CurrentHelpPopup.DataContext = null;
                // Indexed by CurrentColumn and CurrentRodIndex from the latest ToolTipDialog call.
                HdpDataBase hdpData = HdpUtility.LastHdpData[CurrentColumn][CurrentRodIndex];
                if (hdpData is HdpCardioFitnessEx)
                {
                    HdpCardioFitnessEx fitData = hdpData as HdpCardioFitnessEx;
                    // For fitness data the popup binds to the first session entry.
                    CurrentHelpPopup.DataContext = fitData.sdataList[0].sessionData;
                }
                else
                {
                    // All readings other than fitness data are shown in the configured units.
                    CurrentHelpPopup.DataContext = HdpUtility.NormalizeUnit(hdpData);
                }
                // Places the popup relative to the mouse rather than to the graph.
                CurrentHelpPopup.CustomPopupPlacementCallback += new CustomPopupPlacementCallback(placePopup);
                // Opening the popup triggers placement, which calls placePopup for candidate
                // positions.
                CurrentHelpPopup.IsOpen = true;
            }
            else
            {
                if (CurrentHelpPopup != null)
                {
                    CurrentHelpPopup.IsOpen = false;
                }
            }

        }

        /// <summary>
        /// Returns two candidate positions; WPF uses the first that fits on screen and otherwise
        /// the second.
        /// </summary>
        private CustomPopupPlacement[] placePopup(Size popupSize, Size targetSize, Point offset)
        {
            // get the mouse location
            Point p = Mouse.GetPosition(this);
            // PointToScreen turns the window-relative position into screen coordinates.
            p = this.PointToScreen(p);

            // Preferred spot is 10 px below and right of the pointer. The fallback puts the
            // popup's bottom-right corner at the pointer when the first spot does not fit.
            CustomPopupPlacement place1 = new CustomPopupPlacement(new Point(p.X + 10, p.Y + 10), PopupPrimaryAxis.Vertical);
            // Worked example: the pointer at (200, 300) with a 120×80 popup gives (210, 310) first
            // and (80, 220) as fallback.
            CustomPopupPlacement place2 = new CustomPopupPlacement(new Point(p.X - popupSize.Width, p.Y - popupSize.Height), PopupPrimaryAxis.Vertical);
            return new CustomPopupPlacement[] { place1, place2 };
        }

        private void Debug_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }


        #region Init UI Componets

        /// <summary>
        /// Each view has six graph types. SwitchGraph and RedrawCurrentGraph index GraphMethodDict
        /// directly, so every pair they use must be present.
        /// </summary>
        public void InitUI()
        {
            UIGraphData graphData = new UIGraphData();
            graphData.graphMethod = BloodPressureDataGraph;
            // Six graph types per view; each entry pairs the method that draws that graph with the
            // toolbar button that selects it.
            GraphMethodDict = new Dictionary<ViewType, Dictionary<GraphType, UIGraphData>>(){
                { ViewType.BloodPressureView , new Dictionary<GraphType, UIGraphData>(){
                    { GraphType.DataGraph, new UIGraphData(){ graphMethod = BloodPressureDataGraph, graphButton= BPMeasure} }
                    , { GraphType.WeeklyGraph, new UIGraphData(){ graphMethod = BloodPressureWeeklyGraph , graphButton= BPWeekly} }
                    , { GraphType.MonthlyGraph, new UIGraphData(){ graphMethod = BloodPressureMonthlyGraph , graphButton= BPMonthly} }
                    , { GraphType.YearlyGraph, new UIGraphData(){ graphMethod = BloodPressureYearlyGraph, graphButton= BPYearly} }
                    , { GraphType.AllGraph, new UIGraphData(){ graphMethod = BloodPressureAllGraph, graphButton= BPAll} }
                    , { GraphType.DataListGraph, new UIGraphData(){ graphMethod = BloodPressureDataListGraph, graphButton= BPDataList} }
                } }
                , { ViewType.BodyTempView , new Dictionary<GraphType, UIGraphData>(){
                    { GraphType.DataGraph, new UIGraphData(){ graphMethod = BodyTempDataGraph , graphButton= BodyTempMeasure} }
                    , { GraphType.WeeklyGraph, new UIGraphData(){ graphMethod = BodyTempWeeklyGraph, graphButton= BodyTempWeekly} }
                    , { GraphType.MonthlyGraph, new UIGraphData(){ graphMethod = BodyTempMonthlyGraph, graphButton= BodyTempMonthly} }
                    , { GraphType.YearlyGraph, new UIGraphData(){ graphMethod = BodyTempYearlyGraph, graphButton= BodyTempYearly} }
                    , { GraphType.AllGraph, new UIGraphData(){ graphMethod = BodyTempAllGraph, graphButton= BodyTempAll} }
                    , { GraphType.DataListGraph, new UIGraphData(){ graphMethod = BodyTempDataListGraph, graphButton= BodyTempDataList} }
                } }
                , { ViewType.PedometerView , new Dictionary<GraphType, UIGraphData>(){
                    { GraphType.DataGraph, new UIGraphData(){ graphMethod = PedometerDataGraph, graphButton = PedometerMeasure } }
                    , { GraphType.WeeklyGraph, new UIGraphData(){ graphMethod = PedometerWeeklyGraph , graphButton= PedometerWeekly} }
                    , { GraphType.MonthlyGraph, new UIGraphData(){ graphMethod = PedometerMonthlyGraph, graphButton= PedometerMonthly} }
                    , { GraphType.YearlyGraph, new UIGraphData(){ graphMethod = PedometerYearlyGraph, graphButton= PedometerYearly} }
                    , { GraphType.AllGraph, new UIGraphData(){ graphMethod = PedometerAllGraph, graphButton= PedometerAll} }
                    , { GraphType.DataListGraph, new UIGraphData(){ graphMethod = PedometerDataListGraph, graphButton= PedometerDataList} }
                } }
                , { ViewType.BodyWeightView , new Dictionary<GraphType, UIGraphData>(){
                    { GraphType.DataGraph, new UIGraphData(){ graphMethod = BodyWeightDataGraph, graphButton= BodyWeightMeasure} }
                    , { GraphType.WeeklyGraph, new UIGraphData(){ graphMethod = BodyWeightWeeklyGraph, graphButton= BodyWeightWeekly} }
                    , { GraphType.MonthlyGraph, new UIGraphData(){ graphMethod = BodyWeightMonthlyGraph, graphButton= BodyWeightMonthly} }
                    , { GraphType.YearlyGraph, new UIGraphData(){ graphMethod = BodyWeightYearlyGraph, graphButton= BodyWeightYearly} }
                    , { GraphType.AllGraph, new UIGraphData(){ graphMethod = BodyWeightAllGraph, graphButton= BodyWeightAll} }
                    , { GraphType.DataListGraph, new UIGraphData(){ graphMethod = BodyWeightDataListGraph, graphButton= BodyWeightDataList} }
                } }
                , { ViewType.HeartRateView, new Dictionary<GraphType, UIGraphData>(){
                    { GraphType.DataGraph, new UIGraphData(){ graphMethod = HeartRateDataGraph, graphButton= HeartRateMeasure} }
                    , { GraphType.WeeklyGraph, new UIGraphData(){ graphMethod = HeartRateWeeklyGraph, graphButton= HeartRateWeekly} }
                    , { GraphType.MonthlyGraph, new UIGraphData(){ graphMethod = HeartRateMonthlyGraph, graphButton= HeartRateMonthly  } }
                    , { GraphType.YearlyGraph, new UIGraphData(){ graphMethod = HeartRateYearlyGraph, graphButton= HeartRateYearly} }
                    , { GraphType.AllGraph, new UIGraphData(){ graphMethod = HeartRateAllGraph, graphButton = HeartRateAll} }
                    , { GraphType.DataListGraph, new UIGraphData(){ graphMethod = HeartRateDataListGraph, graphButton= HeartRateDataList} }
                } }
                , { ViewType.GlucoseView , new Dictionary<GraphType, UIGraphData>(){
                    { GraphType.DataGraph, new UIGraphData(){ graphMethod = GlucoseDataGraph, graphButton= GlucoseMeasure} }
                    , { GraphType.WeeklyGraph, new UIGraphData(){ graphMethod = GlucoseWeeklyGraph, graphButton= GlucoseWeekly} }
                    , { GraphType.MonthlyGraph, new UIGraphData(){ graphMethod = GlucoseMonthlyGraph, graphButton= GlucoseMonthly} }
                    , { GraphType.YearlyGraph, new UIGraphData(){ graphMethod = GlucoseYearlyGraph, graphButton= GlucoseYearly} }
                    , { GraphType.AllGraph, new UIGraphData(){ graphMethod = GlucoseAllGraph, graphButton= GlucoseAll} }
                    , { GraphType.DataListGraph, new UIGraphData(){ graphMethod = GlucoseDataListGraph, graphButton= GlucoseDataList} }
                } }

            };

            // Maps each top-level view button to its view for SwitchView_Click.
            ButtonViewMap = new Dictionary<System.Windows.Controls.Button, ViewType>(){ 
                { UserView, ViewType.UserView }, { BodyTempView, ViewType.BodyTempView }
                , { BloodPressureView, ViewType.BloodPressureView }, { PedometerView, ViewType.PedometerView }
                , { BodyWeightView, ViewType.BodyWeightView }, { HeartRateView, ViewType.HeartRateView }
                , { GlucoseView, ViewType.GlucoseView }};
            // Per view: its button, toolbar, content panel, graph toolbar and graph area.
            // SwitchView toggles viewContent and graphToolbar and does not read viewToolbar.
            ViewDataDict = new Dictionary<ViewType, UIViewData>(){ 
                { ViewType.UserView, new UIViewData(){ 
                    viewButton = UserView, viewToolbar = UserToolBar, viewContent = UserContent,
                    graphToolbar = UserEditPanel, graphContent = UserListPanel } }
                 , { ViewType.BodyTempView, new UIViewData(){ 
                    viewButton = BodyTempView, viewToolbar = BodyTempToolBar, viewContent = BodyTempContent,
                    graphToolbar = BodyTempViewOption, graphContent = BodyTempGraphGrid } }
                 , { ViewType.BloodPressureView, new UIViewData(){ 
                    viewButton = BloodPressureView, viewToolbar = BloodPressureToolBar, viewContent = BloodPressureContent,
                    graphToolbar = BloodPressureViewOption, graphContent = BloodPressureGraphGrid } }
                 , { ViewType.PedometerView, new UIViewData(){ 
                    viewButton = PedometerView, viewToolbar = BloodPressureToolBar, viewContent = PedometerContent,
                    graphToolbar = PedometerViewOption, graphContent = PedometerGraphGrid } }
                  , { ViewType.BodyWeightView, new UIViewData(){ 
                    viewButton = BodyWeightView, viewToolbar = BloodPressureToolBar, viewContent = BodyWeightContent,
                    graphToolbar = BodyWeightViewOption, graphContent = BodyWeightGraphGrid } }
                 , { ViewType.HeartRateView, new UIViewData(){ 
                    viewButton = HeartRateView, viewToolbar = BloodPressureToolBar, viewContent = HeartRateContent,
                    graphToolbar = HeartRateViewOption, graphContent = HeartRateGraphGrid } }
                 , { ViewType.GlucoseView, new UIViewData(){ 
                    viewButton = GlucoseView, viewToolbar = BloodPressureToolBar, viewContent = GlucoseContent,
                    graphToolbar = GlucoseViewOption, graphContent = GlucoseGraphGrid } }
            };



            // Every button in a view's graph toolbar is wired to SwitchGraph_Click. Buttons not
            // found in GraphMethodDict do nothing when clicked.
            foreach (KeyValuePair<ViewType, UIViewData> viewPair in ViewDataDict)
            {
                // Only direct children of the graph toolbar are checked; buttons nested inside
                // other panels are not wired.
                if (viewPair.Value.graphToolbar != null)
                {
                    foreach (Object viewObject in viewPair.Value.graphToolbar.Children)
                    {
                        System.Windows.Controls.Button viewMenu = viewObject as System.Windows.Controls.Button;
                        if (viewMenu != null)
                        {
                            viewMenu.Click += new RoutedEventHandler(SwitchGraph_Click);
                        }
                    }
                }
            }

            // CurrentButton must be set before the first SwitchView, which re-enables it first.
            CurrentButton = UserView;
            // CurrentView starts as the user view, so the window opens on the user list.
            CurrentView = ViewType.UserView;
            // SwitchView re-enables CurrentButton before disabling the new one, so this first call
            // leaves UserView disabled.
            SwitchView(CurrentView);
        }

        /// <summary>
        /// Column and rod under the pointer, set by ToolTipDialog and read by ShowTheTip.
        /// </summary>
        private int CurrentRodIndex;
        private int CurrentColumn;
        private MenuItem CurrentLanguage;

        /// <summary>
        /// The view button currently disabled to mark the shown view; SwitchView swaps it.
        /// </summary>
        private Button CurrentButton;
        private Dictionary<Button, ViewType> ButtonViewMap;
        private Dictionary<ViewType, UIViewData> ViewDataDict;

        /// <summary>
        /// CurrentView and CurrentGraph together select the GraphMethodDict entry that
        /// RedrawCurrentGraph reruns.
        /// </summary>
        private ViewType CurrentView;
        private GraphType CurrentGraph;

        /// <summary>
        /// View to graph type to the method and button for it, built once in InitUI.
        /// </summary>
        private Dictionary<ViewType, Dictionary<GraphType, UIGraphData>> GraphMethodDict;



        /// <summary>
        /// Rebuilds axis unit strings for the current configManager units and redraws every graph.
        /// </summary>
        public void RefershDataUnit()
        {
            // Unit values from configManager are turned into display strings by the unit
            // converter.
            String bloodPressureUnitStr = unitTypeConverter.Convert(configManager.BloodPressureUnit, null, null, null) as string;
            String pulseUnitStr = unitTypeConverter.Convert(configManager.PulseUnit, null, null, null) as string;
            // UnitStr is static, so it applies to every HdpControl at once.
            HdpControl.UnitStr = textConverter.Convert("unit", null, null, null) as string;
            // Blood pressure has two axes: pressure first, then pulse.
            BloodPressureGraphCtrl.VCordinateUnitList = new List<string>() { bloodPressureUnitStr, pulseUnitStr };
            BodyWeightGraphCtrl.VCordinateUnitList = new List<string>() { unitTypeConverter.Convert(configManager.BodyWeightUnit, null, null, null) as string };
            PedometerGraphCtrl.VCordinateUnitList = new List<string>() { unitTypeConverter.Convert(configManager.DistanceStepUnit, null, null, null) as string };
            GlucoseGraphCtrl.VCordinateUnitList = new List<string>() { unitTypeConverter.Convert(configManager.BloodGlucoseUnit, null, null, null) as string };
            // These four graphs redraw with the new unit labels; the body temperature and heart
            // rate graphs are not redrawn here.
            BloodPressureGraphCtrl.DrawAll();
            BodyWeightGraphCtrl.DrawAll();
            PedometerGraphCtrl.DrawAll();
            GlucoseGraphCtrl.DrawAll();

            // Reassigning each value through null makes bindings re-run their converters for the
            // new language or units.
            HdpBodyWeightData tempBWData = UiHdpBwData;
            UiHdpBwData = null;
            // The same null-then-restore step repeats for each bound value below.
            UiHdpBwData = tempBWData;

            HdpBloodPressureData tempBPData = UiHdpBpData;
            UiHdpBpData = null;
            UiHdpBpData = tempBPData;

            HdpGlucoseMeterData tempGmData = UiHdpGlucoseData;
            UiHdpGlucoseData = null;
            UiHdpGlucoseData = tempGmData;

            HdpCardioFitnessEx tempPmData = UiHdpPmData;
            UiHdpPmData = null;
            UiHdpPmData = tempPmData;

            // The sub-session value is re-normalised, unlike the other values here, and only when
            // one is set.
            if (UiHdpPmSubSessionData != null)
            {
                HdpSubSessionData tempPmSubData = (HdpSubSessionData)HdpUtility.NormalizeUnit(UiHdpPmSubSessionData);
                UiHdpPmSubSessionData = null;
                UiHdpPmSubSessionData = tempPmSubData;
            }


            HdpThermometerData tempBtData = UiHdpBtData;
            UiHdpBtData = null;
            UiHdpBtData = tempBtData;

            HdpHeartRateData tempHrData = UiHdpHrData;
            UiHdpHrData = null;
            UiHdpHrData = tempHrData;

            // The tray tooltip follows the new language.
            notifyIcon.Text = FindResource("AppTitle") as string;


            //reset the icon font
            bool bloodPressureViewEnabled = BloodPressureView.IsEnabled;
            // Toggling IsEnabled off and back on makes the view buttons re-evaluate their styles;
            // the original states are restored afterwards.
            bool bodyWeightViewEnabled = BodyWeightView.IsEnabled;
            bool pedometerViewEnabled = PedometerView.IsEnabled;
            bool bodyTempViewEnabled = BodyTempView.IsEnabled;
            bool heartRateViewEnabled = HeartRateView.IsEnabled;
            // All five flags go false and then back to their saved values within the same call.
            BloodPressureView.IsEnabled = false;
            BodyWeightView.IsEnabled = false;
            PedometerView.IsEnabled = false;
            BodyTempView.IsEnabled = false;
            HeartRateView.IsEnabled = false;

            BloodPressureView.IsEnabled = bloodPressureViewEnabled;
            BodyWeightView.IsEnabled = bodyWeightViewEnabled;
            PedometerView.IsEnabled = pedometerViewEnabled;
            BodyTempView.IsEnabled = bodyTempViewEnabled;
            HeartRateView.IsEnabled = heartRateViewEnabled;

            // The title label is rebuilt last, with the new language.
            SetGraphLabelText();

        }

        /// <summary>
        /// Unlike RefershDataUnit, values here are re-normalised to the configured units before
        /// rebinding. The current graph is redrawn unless the user view is shown.
        /// </summary>
        public void ResetGraphUnit()
        {
            // Each value is handled only when it is set, so NormalizeUnit is never given null
            // here.
            if (UiHdpBpData != null)
            {
                HdpBloodPressureData tempBPData = HdpUtility.NormalizeUnit(UiHdpBpData);
                UiHdpBpData = null;
                UiHdpBpData = tempBPData;
            }
            if (UiHdpBwData != null)
            {
                HdpBodyWeightData tempBWData = HdpUtility.NormalizeUnit(UiHdpBwData);
                UiHdpBwData = null;
                UiHdpBwData = tempBWData;
            }

            if (UiHdpGlucoseData != null)
            {
                HdpGlucoseMeterData tempGmData = HdpUtility.NormalizeUnit(UiHdpGlucoseData);
                UiHdpGlucoseData = null;
                UiHdpGlucoseData = tempGmData;
            }
            if (UiHdpPmData != null)
            {
                HdpCardioFitnessEx tempPmData = HdpUtility.NormalizeUnit(UiHdpPmData);
                UiHdpPmData = null;
                UiHdpPmData = tempPmData;
                // The sub-session refresh is nested, so it runs only when fitness data is present.
                if (UiHdpPmSubSessionData != null)
                {
                    HdpSubSessionData tempPmSubData = (HdpSubSessionData)HdpUtility.NormalizeUnit(UiHdpPmSubSessionData);
                    UiHdpPmSubSessionData = null;
                    UiHdpPmSubSessionData = tempPmSubData;
                }
            }
            

            if (CurrentView != ViewType.UserView)
            {
                // Reruns the current graph with the new units, passing null as RedrawCurrentGraph
                // does.
                SwitchGraph(CurrentView, CurrentGraph, null);
            }
        }




        /// <summary>
        /// The new view's button is disabled to mark it as current. Other code reads IsEnabled ==
        /// false as "this view is shown".
        /// </summary>
        public void SwitchView(ViewType viewType)
        {
            // The previous view's button becomes clickable again before the new one is disabled.
            CurrentButton.IsEnabled = true;
            CurrentButton = ViewDataDict[viewType].viewButton;
            CurrentButton.IsEnabled = false;
            CurrentView = viewType;
            // The user panels are hidden first and shown again only for the user view.
            UserEditPanel.Visibility = System.Windows.Visibility.Hidden;
            UserListPanel.Visibility = System.Windows.Visibility.Hidden;
            UserToolBar.Visibility = System.Windows.Visibility.Hidden;
            foreach (KeyValuePair<ViewType, UIViewData> viewPair in ViewDataDict)
            {
                // The user view shares panels with the others and has no graphToolbar to hide, so
                // it is skipped here and handled explicitly.
                if (viewPair.Key != ViewType.UserView)
                {
                    // Every device view's content and graph toolbar is hidden before the chosen
                    // one is shown.
                    viewPair.Value.viewContent.Visibility = System.Windows.Visibility.Hidden;
                    viewPair.Value.graphToolbar.Visibility = System.Windows.Visibility.Hidden;
                }
            }

            if (CurrentView == ViewType.UserView)
            {
                UserEditPanel.Visibility = System.Windows.Visibility.Visible;
                UserListPanel.Visibility = System.Windows.Visibility.Visible;
                UserToolBar.Visibility = System.Windows.Visibility.Visible;
                // The user view also shows its own content panel.
                ViewDataDict[CurrentView].viewContent.Visibility = System.Windows.Visibility.Visible;
                FocusToUserList();
            }
            else
            {
                ViewDataDict[CurrentView].viewContent.Visibility = System.Windows.Visibility.Visible;
                ViewDataDict[CurrentView].graphToolbar.Visibility = System.Windows.Visibility.Visible;
                // Entering a device view always starts on the DATA page.
                SwitchGraph(viewType, GraphType.DataGraph, new HdpData());
            }
            // The label reflects the new view and the graph type chosen above.
            SetGraphLabelText();
        }

        /// <summary>
        /// Makes graphType current for viewType, updates the graph button states and runs the
        /// graph's method.
        /// </summary>
        private void SwitchGraph(ViewType viewType, GraphType graphType, HdpData hdpData)
        {
            // CurrentGraph is set before the graph method runs because the methods read it for
            // GetDisplayData.
            CurrentGraph = graphType;
            foreach (KeyValuePair<GraphType, UIGraphData> graphPair in GraphMethodDict[viewType])
            {
                // Entries without a button are skipped.
                if (graphPair.Value.graphButton != null)
                {
                    // Exactly the selected graph's button is disabled, which is what
                    // GetGraphSpanType reads back.
                    if (graphPair.Key == graphType)
                    {
                        graphPair.Value.graphButton.IsEnabled = false;
                    }
                    else
                    {
                        graphPair.Value.graphButton.IsEnabled = true;
                    }
                }
            }
            // Each graph method receives hdpData; RedrawCurrentGraph passes null.
            GraphMethodDict[viewType][graphType].graphMethod.Invoke(hdpData);
            // On the pedometer data page the first session node receives focus.
            if (viewType == ViewType.PedometerView
                && graphType == GraphType.DataGraph)
            {
                FocusToPedometerTreeView();
            }
        }

        private Canvas CurrentCanvas
        {
            get
            {
                // Assumes the first child of graphContent is a Canvas; otherwise the result is
                // null.
                return ViewDataDict[CurrentView].graphContent.Children[0] as Canvas;
            }
        }

        /// <summary>
        /// Data page: hides the graph grid and shows the single reading bound to UiHdpBpData.
        /// </summary>
        public void BloodPressureDataGraph(HdpData hdpData)
        {
            BloodPressureGraphGrid.Visibility = System.Windows.Visibility.Hidden;
            BloodPressureDataGrid.Visibility = System.Windows.Visibility.Visible;
        }
        /// <summary>
        /// The weekly, monthly and yearly methods differ only through CurrentGraph, which
        /// GetDisplayData uses to pick the span around dateTime.
        /// </summary>
        public void BloodPressureWeeklyGraph(HdpData hdpData)
        {
            BloodPressureGraphGrid.Visibility = System.Windows.Visibility.Visible;
            BloodPressureDataGrid.Visibility = System.Windows.Visibility.Hidden;

            // Worked example: an anchor in year Y loads Y-1, Y and Y+1, so a week that spans a new
            // year still finds its data.
            Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> allDataDict = bpDataManager.GetDataDict(new List<int>() { dateTime.Year - 1, dateTime.Year, dateTime.Year + 1 });

            Dictionary<int, IList<DataRange>> displayBpData = HdpUtility.GetDisplayData(allDataDict, dateTime, CurrentGraph, "HighValue", "LowValue", (UnitType)configManager.BloodPressureUnit);

            BloodPressureGraphCtrl.BPValueList = displayBpData;

            // Pulse values fill a second list drawn alongside the pressure columns.
            BloodPressureGraphCtrl.PulseValueList = HdpUtility.GetDisplayData(allDataDict, dateTime, CurrentGraph, "PulseValue", string.Empty);
            BloodPressureGraphCtrl.ColumnCount = displayBpData.Count;
            SetHCoordinateText(BloodPressureGraphCtrl);
            BloodPressureGraphCtrl.DrawAll();
        }
        public void BloodPressureMonthlyGraph(HdpData hdpData)
        {
            BloodPressureGraphGrid.Visibility = System.Windows.Visibility.Visible;
            BloodPressureDataGrid.Visibility = System.Windows.Visibility.Hidden;

            Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> allDataDict = bpDataManager.GetDataDict(new List<int>() { dateTime.Year - 1, dateTime.Year, dateTime.Year + 1 });
            Dictionary<int, IList<DataRange>> displayBpData = HdpUtility.GetDisplayData(allDataDict, dateTime, CurrentGraph, "HighValue", "LowValue", (UnitType)configManager.BloodPressureUnit);

            BloodPressureGraphCtrl.BPValueList = displayBpData;
            BloodPressureGraphCtrl.PulseValueList = HdpUtility.GetDisplayData(allDataDict, dateTime, CurrentGraph, "PulseValue", string.Empty);
            BloodPressureGraphCtrl.ColumnCount = displayBpData.Count;
            SetHCoordinateText(BloodPressureGraphCtrl);
            BloodPressureGraphCtrl.DrawAll();
        }
        public void BloodPressureYearlyGraph(HdpData hdpData)
        {
            BloodPressureGraphGrid.Visibility = System.Windows.Visibility.Visible;
            BloodPressureDataGrid.Visibility = System.Windows.Visibility.Hidden;

            Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> allDataDict = bpDataManager.GetDataDict(new List<int>() { dateTime.Year - 1, dateTime.Year, dateTime.Year + 1 });
            Dictionary<int, IList<DataRange>> displayBpData = HdpUtility.GetDisplayData(allDataDict, dateTime, CurrentGraph, "HighValue", "LowValue", (UnitType)configManager.BloodPressureUnit);
            BloodPressureGraphCtrl.BPValueList = displayBpData;

            BloodPressureGraphCtrl.PulseValueList = HdpUtility.GetDisplayData(allDataDict, dateTime, CurrentGraph, "PulseValue", string.Empty);
            BloodPressureGraphCtrl.ColumnCount = displayBpData.Count;
            SetHCoordinateText(BloodPressureGraphCtrl);
            BloodPressureGraphCtrl.DrawAll();
        }
        public void BloodPressureAllGraph(HdpData hdpData)
        {
            // The All graph uses a single column and does not reload data; it redraws whatever
            // values the control already holds.
            BloodPressureGraphCtrl.ColumnCount = 1;
            BloodPressureDataGrid.Visibility = System.Windows.Visibility.Hidden;
            BloodPressureGraphGrid.Visibility = System.Windows.Visibility.Visible;
            // SetHCoordinateText has no branch for AllGraph, so the axis label list is empty here.
            SetHCoordinateText(BloodPressureGraphCtrl);
            BloodPressureGraphCtrl.DrawAll();
        }
        public void BloodPressureDataListGraph(HdpData hdpData)
        {
            
        }

        /// <summary>
        /// Data page for fitness sessions; SwitchGraph then focuses the session tree.
        /// </summary>
        public void PedometerDataGraph(HdpData hdpData)
        {
            PedometerGraphGrid.Visibility = System.Windows.Visibility.Hidden;
            PedometerDataGraphGrid.Visibility = System.Windows.Visibility.Visible;
        }
        public void PedometerWeeklyGraph(HdpData hdpData)
        {
            PedometerGraphGrid.Visibility = System.Windows.Visibility.Visible;
            PedometerDataGraphGrid.Visibility = System.Windows.Visibility.Hidden;

            Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> allDataDict = pmDataManager.GetDataDict(new List<int>() { dateTime.Year - 1, dateTime.Year, dateTime.Year + 1 });
            // No unit argument is passed for steps here, unlike in ReferseGraphByDate.
            Dictionary<int, IList<DataRange>> displayPmData = HdpUtility.GetDisplayData(allDataDict, dateTime, CurrentGraph, "DistanceStep", string.Empty);

            PedometerGraphCtrl.PMValueList = displayPmData;
            PedometerGraphCtrl.ColumnCount = displayPmData.Count;
            SetHCoordinateText(PedometerGraphCtrl);
            SetGraphLabelText();
            PedometerGraphCtrl.DrawAll();
        }
        public void PedometerMonthlyGraph(HdpData hdpData)
        {
            PedometerGraphGrid.Visibility = System.Windows.Visibility.Visible;
            PedometerDataGraphGrid.Visibility = System.Windows.Visibility.Hidden;

            Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> allDataDict = pmDataManager.GetDataDict(new List<int>() { dateTime.Year - 1, dateTime.Year, dateTime.Year + 1 });
            Dictionary<int, IList<DataRange>> displayPmData = HdpUtility.GetDisplayData(allDataDict, dateTime, CurrentGraph, "DistanceStep", string.Empty);

            PedometerGraphCtrl.PMValueList = displayPmData;
            PedometerGraphCtrl.ColumnCount = displayPmData.Count;
            SetHCoordinateText(PedometerGraphCtrl);
            PedometerGraphCtrl.DrawAll();
        }
        public void PedometerYearlyGraph(HdpData hdpData)
        {
            PedometerGraphGrid.Visibility = System.Windows.Visibility.Visible;
            PedometerDataGraphGrid.Visibility = System.Windows.Visibility.Hidden;

            Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> allDataDict = pmDataManager.GetDataDict(new List<int>() { dateTime.Year - 1, dateTime.Year, dateTime.Year + 1 });
            Dictionary<int, IList<DataRange>> displayPmData = HdpUtility.GetDisplayData(allDataDict, dateTime, CurrentGraph, "DistanceStep", string.Empty);

            PedometerGraphCtrl.PMValueList = displayPmData;
            PedometerGraphCtrl.ColumnCount = displayPmData.Count;
            SetHCoordinateText(PedometerGraphCtrl);
            PedometerGraphCtrl.DrawAll();
        }
        /// <summary>
        /// The All page only toggles visibility; no data is loaded.
        /// </summary>
        public void PedometerAllGraph(HdpData hdpData)
        {
            PedometerGraphGrid.Visibility = System.Windows.Visibility.Visible;
            PedometerDataGraphGrid.Visibility = System.Windows.Visibility.Hidden;
        }
        /// <summary>
        /// The list page only toggles visibility too.
        /// </summary>
        public void PedometerDataListGraph(HdpData hdpData)
        {
            PedometerGraphGrid.Visibility = System.Windows.Visibility.Visible;
            PedometerDataGraphGrid.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Data page for the reading bound to UiHdpBwData.
        /// </summary>
        public void BodyWeightDataGraph(HdpData hdpData)
        {
            BodyWeightGraphGrid.Visibility = System.Windows.Visibility.Hidden;
            BodyWeightDataGrid.Visibility = System.Windows.Visibility.Visible;
        }
        public void BodyWeightWeeklyGraph(HdpData hdpData)
        {
            BodyWeightGraphGrid.Visibility = System.Windows.Visibility.Visible;
            BodyWeightDataGrid.Visibility = System.Windows.Visibility.Hidden;

            Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> allDataDict = bwDataManager.GetDataDict(new List<int>() { dateTime.Year - 1, dateTime.Year, dateTime.Year + 1 });
            double max = 0;
            double min = 0;
            // max and min receive the value range of the selected data but are not used
            // afterwards.
            Dictionary<int, IList<DataRange>> displayBwData = HdpUtility.GetDisplayData(allDataDict, dateTime, CurrentGraph, "Weight", string.Empty, (UnitType)configManager.BodyWeightUnit, out max, out min);
            BodyWeightGraphCtrl.BWValueList = displayBwData;
            // ColumnCount comes from the size of the returned dictionary.
            BodyWeightGraphCtrl.ColumnCount = displayBwData.Count;
            SetHCoordinateText(BodyWeightGraphCtrl);
            BodyWeightGraphCtrl.DrawAll();
        }
        public void BodyWeightMonthlyGraph(HdpData hdpData)
        {
            BodyWeightGraphGrid.Visibility = System.Windows.Visibility.Visible;
            BodyWeightDataGrid.Visibility = System.Windows.Visibility.Hidden;
            double max = 0;
            double min = 0;
            Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> allDataDict = bwDataManager.GetDataDict(new List<int>() { dateTime.Year - 1, dateTime.Year, dateTime.Year + 1 });
            Dictionary<int, IList<DataRange>> displayBwData = HdpUtility.GetDisplayData(allDataDict, dateTime, CurrentGraph, "Weight", string.Empty, (UnitType)configManager.BodyWeightUnit, out max, out min);
            BodyWeightGraphCtrl.BWValueList = displayBwData;
            BodyWeightGraphCtrl.ColumnCount = displayBwData.Count;
            SetHCoordinateText(BodyWeightGraphCtrl);
            BodyWeightGraphCtrl.DrawAll();
        }
        public void BodyWeightYearlyGraph(HdpData hdpData)
        {
            BodyWeightGraphGrid.Visibility = System.Windows.Visibility.Visible;
            BodyWeightDataGrid.Visibility = System.Windows.Visibility.Hidden;

            // The yearly graph loads only the anchor year.
            Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> allDataDict = bwDataManager.GetDataDict(dateTime.Year);
            double max = 0;
            double min = 0;
            Dictionary<int, IList<DataRange>> displayBwData = HdpUtility.GetDisplayData(allDataDict, dateTime, CurrentGraph, "Weight", string.Empty, (UnitType)configManager.BodyWeightUnit, out max, out min);
            BodyWeightGraphCtrl.BWValueList = displayBwData;
            BodyWeightGraphCtrl.ColumnCount = displayBwData.Count;
            SetHCoordinateText(BodyWeightGraphCtrl);
            BodyWeightGraphCtrl.DrawAll();
        }
        /// <summary>
        /// The All page sets one column and redraws whatever lists the control already holds.
        /// </summary>
        public void BodyWeightAllGraph(HdpData hdpData)
        {
            BodyWeightGraphGrid.Visibility = System.Windows.Visibility.Visible;
            BodyWeightDataGrid.Visibility = System.Windows.Visibility.Hidden;

            BodyWeightGraphCtrl.ColumnCount = 1;
            SetHCoordinateText(BodyWeightGraphCtrl);
            BodyWeightGraphCtrl.DrawAll();
        }
        public void BodyWeightDataListGraph(HdpData hdpData)
        {
            
        }

        /// <summary>
        /// Data page for the temperature bound to UiHdpBtData.
        /// </summary>
        public void BodyTempDataGraph(HdpData hdpData)
        {
            BodyTempGraphGrid.Visibility = System.Windows.Visibility.Hidden;
            BodyTempDataGraphGrid.Visibility = System.Windows.Visibility.Visible;
        }
        public void BodyTempWeeklyGraph(HdpData hdpData)
        {
            BodyTempGraphGrid.Visibility = System.Windows.Visibility.Visible;
            BodyTempDataGraphGrid.Visibility = System.Windows.Visibility.Hidden;

            Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> allDataDict = tmDataManager.GetDataDict(new List<int>() { dateTime.Year - 1, dateTime.Year, dateTime.Year + 1 });
            // Temperature passes no unit argument here, unlike in ReferseGraphByDate.
            Dictionary<int, IList<DataRange>> displayBtData = HdpUtility.GetDisplayData(allDataDict, dateTime, CurrentGraph, "Temperature", string.Empty);

            BodyTempGraphCtrl.BWValueList = displayBtData;
            BodyTempGraphCtrl.ColumnCount = displayBtData.Count;
            SetHCoordinateText(BodyTempGraphCtrl);
            BodyTempGraphCtrl.DrawAll();
        }
        public void BodyTempMonthlyGraph(HdpData hdpData)
        {
            BodyTempGraphGrid.Visibility = System.Windows.Visibility.Visible;
            BodyTempDataGraphGrid.Visibility = System.Windows.Visibility.Hidden;

            Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> allDataDict = tmDataManager.GetDataDict(new List<int>() { dateTime.Year - 1, dateTime.Year, dateTime.Year + 1 });
            Dictionary<int, IList<DataRange>> displayBtData = HdpUtility.GetDisplayData(allDataDict, dateTime, CurrentGraph, "Temperature", string.Empty);

            BodyTempGraphCtrl.BWValueList = displayBtData;
            BodyTempGraphCtrl.ColumnCount = displayBtData.Count;
            SetHCoordinateText(BodyTempGraphCtrl);
            BodyTempGraphCtrl.DrawAll();
        }
        public void BodyTempYearlyGraph(HdpData hdpData)
        {
            BodyTempGraphGrid.Visibility = System.Windows.Visibility.Visible;
            BodyTempDataGraphGrid.Visibility = System.Windows.Visibility.Hidden;

            // Only the anchor year is loaded for the yearly temperature graph.
            Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> allDataDict = tmDataManager.GetDataDict(dateTime.Year);
            Dictionary<int, IList<DataRange>> displayBtData = HdpUtility.GetDisplayData(allDataDict, dateTime, CurrentGraph, "Temperature", string.Empty);

            BodyTempGraphCtrl.BWValueList = displayBtData;
            BodyTempGraphCtrl.ColumnCount = displayBtData.Count;
            SetHCoordinateText(BodyTempGraphCtrl);
            BodyTempGraphCtrl.DrawAll();
        }
        public void BodyTempAllGraph(HdpData hdpData)
        {
        }
        public void BodyTempDataListGraph(HdpData hdpData)
        {

        }

        /// <summary>
        /// Data page for the heart rate bound to UiHdpHrData.
        /// </summary>
        public void HeartRateDataGraph(HdpData hdpData)
        {
            HeartRateGraphGrid.Visibility = System.Windows.Visibility.Hidden;
            HeartRateDataGrid.Visibility = System.Windows.Visibility.Visible;
        }
        public void HeartRateWeeklyGraph(HdpData hdpData)
        {
            HeartRateGraphGrid.Visibility = System.Windows.Visibility.Visible;
            HeartRateDataGrid.Visibility = System.Windows.Visibility.Hidden;

            Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> allDataDict = hrDataManager.GetDataDict(new List<int>() { dateTime.Year - 1, dateTime.Year, dateTime.Year + 1 });
            Dictionary<int, IList<DataRange>> displayHrData = HdpUtility.GetDisplayData(allDataDict, dateTime, CurrentGraph, "Temperature", string.Empty);

            HeartRateGraphCtrl.BWValueList = displayHrData;
            HeartRateGraphCtrl.ColumnCount = displayHrData.Count;
            SetHCoordinateText(HeartRateGraphCtrl);
            HeartRateGraphCtrl.DrawAll();
        }
        public void HeartRateMonthlyGraph(HdpData hdpData)
        {
            HeartRateGraphGrid.Visibility = System.Windows.Visibility.Visible;
            HeartRateDataGrid.Visibility = System.Windows.Visibility.Hidden;

            Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> allDataDict = hrDataManager.GetDataDict(new List<int>() { dateTime.Year - 1, dateTime.Year, dateTime.Year + 1 });
            Dictionary<int, IList<DataRange>> displayHrData = HdpUtility.GetDisplayData(allDataDict, dateTime, CurrentGraph, "Temperature", string.Empty);

            HeartRateGraphCtrl.BWValueList = displayHrData;
            HeartRateGraphCtrl.ColumnCount = displayHrData.Count;
            SetHCoordinateText(HeartRateGraphCtrl);
            HeartRateGraphCtrl.DrawAll();
        }
        public void HeartRateYearlyGraph(HdpData hdpData)
        {
            HeartRateGraphGrid.Visibility = System.Windows.Visibility.Visible;
            HeartRateDataGrid.Visibility = System.Windows.Visibility.Hidden;

            Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> allDataDict = hrDataManager.GetDataDict(dateTime.Year);
            Dictionary<int, IList<DataRange>> displayHrData = HdpUtility.GetDisplayData(allDataDict, dateTime, CurrentGraph, "Temperature", string.Empty);

            HeartRateGraphCtrl.BWValueList = displayHrData;
            HeartRateGraphCtrl.ColumnCount = displayHrData.Count;
            SetHCoordinateText(HeartRateGraphCtrl);
            HeartRateGraphCtrl.DrawAll();
        }
        public void HeartRateAllGraph(HdpData hdpData)
        {
        }
        public void HeartRateDataListGraph(HdpData hdpData)
        {

        }

        /// <summary>
        /// Data page for the glucose value bound to UiHdpGlucoseData.
        /// </summary>
        public void GlucoseDataGraph(HdpData hdpData)
        {
            GlucoseGraphGrid.Visibility = System.Windows.Visibility.Hidden;
            GlucoseDataGrid.Visibility = System.Windows.Visibility.Visible;
        }
        public void GlucoseWeeklyGraph(HdpData hdpData)
        {
            GlucoseGraphGrid.Visibility = System.Windows.Visibility.Visible;
            GlucoseDataGrid.Visibility = System.Windows.Visibility.Hidden;

            Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> allDataDict = gmDataManager.GetDataDict(new List<int>() { dateTime.Year - 1, dateTime.Year, dateTime.Year + 1 });
            double max = 0;
            double min = 0;
            // The glucose values use the configured glucose unit.
            Dictionary<int, IList<DataRange>> displayGmData = HdpUtility.GetDisplayData(allDataDict, dateTime, CurrentGraph, "BloodGlucose", string.Empty, (UnitType)configManager.BloodGlucoseUnit, out max, out min);
            GlucoseGraphCtrl.GlucoseValueList = displayGmData;
            GlucoseGraphCtrl.ColumnCount = displayGmData.Count;
            SetHCoordinateText(GlucoseGraphCtrl);
            GlucoseGraphCtrl.DrawAll();
        }
        public void GlucoseMonthlyGraph(HdpData hdpData)
        {
            GlucoseGraphGrid.Visibility = System.Windows.Visibility.Visible;
            GlucoseDataGrid.Visibility = System.Windows.Visibility.Hidden;
            double max = 0;
            double min = 0;
            Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> allDataDict = gmDataManager.GetDataDict(new List<int>() { dateTime.Year - 1, dateTime.Year, dateTime.Year + 1 });
            Dictionary<int, IList<DataRange>> displayGmData = HdpUtility.GetDisplayData(allDataDict, dateTime, CurrentGraph, "BloodGlucose", string.Empty, (UnitType)configManager.BloodGlucoseUnit, out max, out min);
            GlucoseGraphCtrl.GlucoseValueList = displayGmData;
            GlucoseGraphCtrl.ColumnCount = displayGmData.Count;
            SetHCoordinateText(GlucoseGraphCtrl);
            GlucoseGraphCtrl.DrawAll();
        }
        public void GlucoseYearlyGraph(HdpData hdpData)
        {
            GlucoseGraphGrid.Visibility = System.Windows.Visibility.Visible;
            GlucoseDataGrid.Visibility = System.Windows.Visibility.Hidden;

            // The yearly glucose graph loads only the anchor year.
            Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> allDataDict = gmDataManager.GetDataDict(dateTime.Year);
            double max = 0;
            double min = 0;
            Dictionary<int, IList<DataRange>> displayGmData = HdpUtility.GetDisplayData(allDataDict, dateTime, CurrentGraph, "BloodGlucose", string.Empty, (UnitType)configManager.BloodGlucoseUnit, out max, out min);
            GlucoseGraphCtrl.GlucoseValueList = displayGmData;
            GlucoseGraphCtrl.ColumnCount = displayGmData.Count;
            SetHCoordinateText(GlucoseGraphCtrl);
            GlucoseGraphCtrl.DrawAll();
        }
        public void GlucoseAllGraph(HdpData hdpData)
        {
            GlucoseGraphGrid.Visibility = System.Windows.Visibility.Visible;
            GlucoseDataGrid.Visibility = System.Windows.Visibility.Hidden;

            // The same single-column redraw as the other All graphs.
            GlucoseGraphCtrl.ColumnCount = 1;
            SetHCoordinateText(GlucoseGraphCtrl);
            GlucoseGraphCtrl.DrawAll();
        }
        public void GlucoseDataListGraph(HdpData hdpData)
        {

        }

        /// <summary>
        /// Called after data arrives and when the glucose view moves its date; redraws whichever
        /// view is shown.
        /// </summary>
        public void RedrawCurrentGraph()
        {
            RedrawCurrentGraph(CurrentView);
        }

        public void RedrawCurrentGraph(ViewType viewType)
        {
            // With the user view shown nothing is drawn, since that view has no entry in
            // GraphMethodDict.
            if (viewType != ViewType.UserView)
            {
                // Redraw reruns the current graph type's method for the given view. The user view
                // has no graphs.
                GraphMethodDict[viewType][CurrentGraph].graphMethod(null);
            }
        }

        /// <summary>
        /// Set Initial focus element
        /// </summary>
        public void FocusToPedometerTreeView()
        {
            // Focuses the first session node only when nothing is selected yet. Before containers
            // are generated the node is null and nothing happens.
            if (SessionTreeView.SelectedItem == null)
            {
                // ContainerFromIndex returns null until the tree has generated its item
                // containers.
                TreeViewItem tvi = SessionTreeView.ItemContainerGenerator.ContainerFromIndex(0) as TreeViewItem;
                if (tvi != null)
                {
                    tvi.Focus();
                }
            }
        }

        /// <summary>
        /// Set Initial focus element
        /// </summary>
        public void FocusToUserList()
        {
            // Skipped when no user is current, as during construction before a selection exists.
            if (UserListBox.Items != null && userManager != null && userManager.CurrentUser != null)
            {
                // The list box gets focus first, then the current user's item if its container
                // exists.
                UserListBox.Focus();
                int index = 0;
                // Items must be realised for ContainerFromIndex; a virtualised item returns null
                // and is skipped.
                foreach (object itemObject in UserListBox.Items)
                {
                    UserInfo userInfo = itemObject as UserInfo;
                    // Reference comparison: the matching item is the same object as CurrentUser.
                    if (userInfo != null && userInfo == userManager.CurrentUser)
                    {

                        // The container is focused only when it is a ListViewItem.
                        var item = UserListBox.ItemContainerGenerator.ContainerFromIndex(index) as ListViewItem;
                        if (item != null)
                            item.Focus();
                    }
                    // index advances for every item, so it stays aligned with ContainerFromIndex.
                    index++;
                }
            }
        }

        /// <summary>
        /// The label reads "&lt;view name&gt; (start-end)", with the range from GetDisplayInfo for
        /// the anchor date and current graph type.
        /// </summary>
        public void SetGraphLabelText()
        {
            // Nothing is computed while the label is hidden.
            if (GraphTextLabel.Visibility == System.Windows.Visibility.Visible)
            {
                // GetDisplayInfo gives the start and end dates of the span around the anchor for
                // the current graph type.
                DisplayInfo info = HdpUtility.GetDisplayInfo(dateTime, CurrentGraph);
                // The converter maps the view to its localised title.
                object resource = graphLabelTextConverter.Convert(CurrentView, null, null, null);
                GraphTextLabel.Content = string.Format("{0} ({1}-{2})", resource, info.StartDate.ToShortDateString(), info.EndDate.ToShortDateString());
            }
        }

        /// <summary>
        /// Uses CurrentGraph; the overload below accepts any graph type.
        /// </summary>
        private void SetHCoordinateText(HdpControl control)
        {
            SetHCoordinateText(control, CurrentGraph);
        }

        private void SetHCoordinateText(HdpControl control, GraphType graphType)
        {
            // Also refreshes the title label, so every graph method that sets axis labels updates
            // it too.
            SetGraphLabelText();
            // DayCount sets the number of labels, one per column.
            DisplayInfo info = HdpUtility.GetDisplayInfo(dateTime, graphType);
            List<string> inHCoordinates = new List<string>();
            // Weekly labels show the full date only on the first column, then month/day; monthly
            // labels show day numbers after the first.
            if (graphType == GraphType.WeeklyGraph)
            {
                for (int dayIndex = 0; dayIndex < info.DayCount; dayIndex++)
                {
                    DateTime dtemp = info.StartDate.AddDays(dayIndex);
                    if (dayIndex == 0)
                    {
                        // Worked example: a week starting on the 30th of month 3 in year Y is
                        // labelled Y/3/30, then 3/31, 4/1 and so on for DayCount columns.
                        inHCoordinates.Add(dtemp.Year + "/" + dtemp.Month + "/" + dtemp.Day);
                    }
                    else
                    {
                        inHCoordinates.Add(dtemp.Month + "/" + dtemp.Day);
                    }
                }
            }
            else if (graphType == GraphType.MonthlyGraph)
            {
                for (int dayIndex = 0; dayIndex < info.DayCount; dayIndex++)
                {
                    DateTime dtemp = info.StartDate.AddDays(dayIndex);
                    if (dayIndex == 0)
                    {
                        inHCoordinates.Add(dtemp.Year + "/" + dtemp.Month + "/" + dtemp.Day);
                    }
                    else
                    {
                        // Worked example: a monthly span starting on day 1 labels that day in
                        // full, then 2, 3 and onward up to its last day number.
                        inHCoordinates.Add(dtemp.Day.ToString());
                    }
                }
            }
            else if (graphType == GraphType.YearlyGraph)
            {
                // For the yearly graph DayCount is used as a month count. The first label is
                // year/month, then month numbers.
                for (int monthIndex = 0; monthIndex < info.DayCount; monthIndex++)
                {
                    DateTime dtemp = info.StartDate.AddMonths(monthIndex);
                    if (monthIndex == 0)
                    {
                        // Worked example: with DayCount 12 starting at month 1 of year Y, the
                        // labels are Y/1, then 2, 3 and onward to 12.
                        inHCoordinates.Add(dtemp.Year + "/" + dtemp.Month);
                    }
                    else
                    {
                        inHCoordinates.Add(dtemp.Month.ToString());
                    }
                }
            }
            // The control reads this list on its next DrawAll; graph types without a branch above
            // get an empty list.
            control.HCoordinates = inHCoordinates;
        }
        #endregion

     

    }
}
