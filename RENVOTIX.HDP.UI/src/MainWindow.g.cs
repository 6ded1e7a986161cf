#pragma warning disable 1591

namespace RENVOTIX.HDP.UI {
    
    
    /// <summary>
    /// MainWindow
    /// </summary>
    public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        
        #line 87 "..\..\mainwindow.xaml"
        internal MainWindow window;
        
        #line default
        #line hidden
        
        
        #line 137 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.StackPanel stackPanel;
        
        #line default
        #line hidden
        
        
        #line 147 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Grid CustomTitleBar;
        
        #line default
        #line hidden
        
        
        #line 155 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Image image1;
        
        #line default
        #line hidden
        
        
        #line 160 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button Close;
        
        #line default
        #line hidden
        
        
        #line 188 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button Minimize;
        
        #line default
        #line hidden
        
        
        #line 216 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button Setting;
        
        #line default
        #line hidden
        
        
        #line 244 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button UserView;
        
        #line default
        #line hidden
        
        
        #line 269 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button BloodPressureView;
        
        #line default
        #line hidden
        
        
        #line 294 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button BodyWeightView;
        
        #line default
        #line hidden
        
        
        #line 319 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button PedometerView;
        
        #line default
        #line hidden
        
        
        #line 344 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button GlucoseView;
        
        #line default
        #line hidden
        
        
        #line 369 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button BodyTempView;
        
        #line default
        #line hidden
        
        
        #line 394 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button HeartRateView;
        
        #line default
        #line hidden
        
        
        #line 419 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Menu menu1;
        
        #line default
        #line hidden
        
        
        #line 423 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.MenuItem LangMenu;
        
        #line default
        #line hidden
        
        
        #line 432 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.MenuItem zh_CN;
        
        #line default
        #line hidden
        
        
        #line 445 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.MenuItem en_US;
        
        #line default
        #line hidden
        
        
        #line 460 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Grid CustomToolBar;
        
        #line default
        #line hidden
        
        
        #line 470 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.StackPanel CurrentUserInfo;
        
        #line default
        #line hidden
        
        
        #line 471 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label Toolbar_Label_Name;
        
        #line default
        #line hidden
        
        
        #line 472 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label Toolbar_Label_Current_Name;
        
        #line default
        #line hidden
        
        
        #line 474 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label Toolbar_Label_Memo1;
        
        #line default
        #line hidden
        
        
        #line 475 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label Toolbar_Label_Current_Memo1;
        
        #line default
        #line hidden
        
        
        #line 477 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label Toolbar_Label_Memo2;
        
        #line default
        #line hidden
        
        
        #line 478 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label Toolbar_Label_Current_Memo2;
        
        #line default
        #line hidden
        
        
        #line 482 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Grid PedometerToolBar;
        
        #line default
        #line hidden
        
        
        #line 488 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Grid BloodPressureToolBar;
        
        #line default
        #line hidden
        
        
        #line 512 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button BPDownloadData;
        
        #line default
        #line hidden
        
        
        #line 541 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button BPPrint;
        
        #line default
        #line hidden
        
        
        #line 566 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button BPOption;
        
        #line default
        #line hidden
        
        
        #line 592 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button BPExpotrToPdf;
        
        #line default
        #line hidden
        
        
        #line 619 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button BPExportToCsy;
        
        #line default
        #line hidden
        
        
        #line 649 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Grid BodyTempToolBar;
        
        #line default
        #line hidden
        
        
        #line 656 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button BodyTemp;
        
        #line default
        #line hidden
        
        
        #line 661 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Grid UserToolBar2;
        
        #line default
        #line hidden
        
        
        #line 681 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button Adduser;
        
        #line default
        #line hidden
        
        
        #line 704 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button EditUser;
        
        #line default
        #line hidden
        
        
        #line 725 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button DeleteUser;
        
        #line default
        #line hidden
        
        
        #line 750 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button LastGraph;
        
        #line default
        #line hidden
        
        
        #line 777 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button NextGraph;
        
        #line default
        #line hidden
        
        
        #line 804 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label DebugLabel;
        
        #line default
        #line hidden
        
        
        #line 809 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Grid ContentGrid;
        
        #line default
        #line hidden
        
        
        #line 815 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Grid UserContent;
        
        #line default
        #line hidden
        
        
        #line 817 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Grid UserEditPanel;
        
        #line default
        #line hidden
        
        
        #line 822 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label Label_UserName;
        
        #line default
        #line hidden
        
        
        #line 829 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.TextBox TB_UserName;
        
        #line default
        #line hidden
        
        
        #line 837 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label Label_Memo1;
        
        #line default
        #line hidden
        
        
        #line 844 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.TextBox TB_Memo1;
        
        #line default
        #line hidden
        
        
        #line 853 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label Label_Memo2;
        
        #line default
        #line hidden
        
        
        #line 860 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.TextBox TB_Memo2;
        
        #line default
        #line hidden
        
        
        #line 870 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Grid UserListPanel;
        
        #line default
        #line hidden
        
        
        #line 872 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.ListView UserListBox;
        
        #line default
        #line hidden
        
        
        #line 882 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Grid UserToolBar;
        
        #line default
        #line hidden
        
        
        #line 904 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button Adduser2;
        
        #line default
        #line hidden
        
        
        #line 928 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button EditUser2;
        
        #line default
        #line hidden
        
        
        #line 950 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button DeleteUser2;
        
        #line default
        #line hidden
        
        
        #line 957 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Grid BodyTempContent;
        
        #line default
        #line hidden
        
        
        #line 959 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Grid BodyTempViewOption;
        
        #line default
        #line hidden
        
        
        #line 969 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button BodyTempMeasure;
        
        #line default
        #line hidden
        
        
        #line 984 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button BodyTempWeekly;
        
        #line default
        #line hidden
        
        
        #line 999 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button BodyTempMonthly;
        
        #line default
        #line hidden
        
        
        #line 1014 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button BodyTempYearly;
        
        #line default
        #line hidden
        
        
        #line 1029 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button BodyTempAll;
        
        #line default
        #line hidden
        
        
        #line 1044 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button BodyTempDataList;
        
        #line default
        #line hidden
        
        
        #line 1059 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Grid BodyTempGraphGrid;
        
        #line default
        #line hidden
        
        
        #line 1061 "..\..\mainwindow.xaml"
        internal RENVOTIX.HDP.CustomControls.HdpTmControl BodyTempGraphCtrl;
        
        #line default
        #line hidden
        
        
        #line 1069 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Grid BodyTempDataGraphGrid;
        
        #line default
        #line hidden
        
        
        #line 1077 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label TmMeasureTime;
        
        #line default
        #line hidden
        
        
        #line 1084 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label ThermometerValueUnit;
        
        #line default
        #line hidden
        
        
        #line 1091 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label ThermometerValue;
        
        #line default
        #line hidden
        
        
        #line 1098 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label ThermometerType;
        
        #line default
        #line hidden
        
        
        #line 1110 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button LEInvervalSetting;
        
        #line default
        #line hidden
        
        
        #line 1132 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Grid BloodPressureContent;
        
        #line default
        #line hidden
        
        
        #line 1134 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Grid BloodPressureViewOption;
        
        #line default
        #line hidden
        
        
        #line 1145 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button BPMeasure;
        
        #line default
        #line hidden
        
        
        #line 1160 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button BPWeekly;
        
        #line default
        #line hidden
        
        
        #line 1175 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button BPMonthly;
        
        #line default
        #line hidden
        
        
        #line 1190 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button BPYearly;
        
        #line default
        #line hidden
        
        
        #line 1205 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button BPAll;
        
        #line default
        #line hidden
        
        
        #line 1220 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button BPDataList;
        
        #line default
        #line hidden
        
        
        #line 1235 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Grid BloodPressureGraphGrid;
        
        #line default
        #line hidden
        
        
        #line 1237 "..\..\mainwindow.xaml"
        internal RENVOTIX.HDP.CustomControls.HdpBpControl BloodPressureGraphCtrl;
        
        #line default
        #line hidden
        
        
        #line 1245 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Grid BloodPressureDataGrid;
        
        #line default
        #line hidden
        
        
        #line 1248 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label BpMeasureTime;
        
        #line default
        #line hidden
        
        
        #line 1255 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label LowPresssureUnit;
        
        #line default
        #line hidden
        
        
        #line 1262 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label LowPresssure;
        
        #line default
        #line hidden
        
        
        #line 1269 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label BpHighPresssureUnit;
        
        #line default
        #line hidden
        
        
        #line 1276 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label BpHighPresssure;
        
        #line default
        #line hidden
        
        
        #line 1283 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label BpMeanValueUnit;
        
        #line default
        #line hidden
        
        
        #line 1290 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label BpMeanValue;
        
        #line default
        #line hidden
        
        
        #line 1297 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PulseRateUnit;
        
        #line default
        #line hidden
        
        
        #line 1304 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PulseRate;
        
        #line default
        #line hidden
        
        
        #line 1311 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label MeasureStatue;
        
        #line default
        #line hidden
        
        
        #line 1320 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Grid PedometerContent;
        
        #line default
        #line hidden
        
        
        #line 1321 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Grid PedometerViewOption;
        
        #line default
        #line hidden
        
        
        #line 1331 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button PedometerMeasure;
        
        #line default
        #line hidden
        
        
        #line 1346 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button PedometerWeekly;
        
        #line default
        #line hidden
        
        
        #line 1361 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button PedometerMonthly;
        
        #line default
        #line hidden
        
        
        #line 1376 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button PedometerYearly;
        
        #line default
        #line hidden
        
        
        #line 1391 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button PedometerAll;
        
        #line default
        #line hidden
        
        
        #line 1406 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button PedometerDataList;
        
        #line default
        #line hidden
        
        
        #line 1421 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Grid PedometerGraphGrid;
        
        #line default
        #line hidden
        
        
        #line 1423 "..\..\mainwindow.xaml"
        internal RENVOTIX.HDP.CustomControls.HdpPmControl PedometerGraphCtrl;
        
        #line default
        #line hidden
        
        
        #line 1437 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.DockPanel PedometerDataGraphGrid;
        
        #line default
        #line hidden
        
        
        #line 1442 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.TreeView SessionTreeView;
        
        #line default
        #line hidden
        
        
        #line 1450 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmMeasureTime;
        
        #line default
        #line hidden
        
        
        #line 1457 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmStrideLengthUnit;
        
        #line default
        #line hidden
        
        
        #line 1464 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmStrideLength;
        
        #line default
        #line hidden
        
        
        #line 1471 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmDistanceUnit;
        
        #line default
        #line hidden
        
        
        #line 1478 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmDistance;
        
        #line default
        #line hidden
        
        
        #line 1485 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmEnergyExpendedUnit;
        
        #line default
        #line hidden
        
        
        #line 1492 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmEnergyExpended;
        
        #line default
        #line hidden
        
        
        #line 1499 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmActivityTimeUnit;
        
        #line default
        #line hidden
        
        
        #line 1506 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmActivityTime;
        
        #line default
        #line hidden
        
        
        #line 1513 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmDistanceStepUnit;
        
        #line default
        #line hidden
        
        
        #line 1520 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmDistanceStep;
        
        #line default
        #line hidden
        
        
        #line 1527 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmValidStepsUnit;
        
        #line default
        #line hidden
        
        
        #line 1534 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmValidSteps;
        
        #line default
        #line hidden
        
        
        #line 1541 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmFatBurningUnit;
        
        #line default
        #line hidden
        
        
        #line 1548 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmFatBurning;
        
        #line default
        #line hidden
        
        
        #line 1555 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmBodyWeightUnit;
        
        #line default
        #line hidden
        
        
        #line 1562 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmBodyWeight;
        
        #line default
        #line hidden
        
        
        #line 1569 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmSpeedUnit;
        
        #line default
        #line hidden
        
        
        #line 1576 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmSpeed;
        
        #line default
        #line hidden
        
        
        #line 1583 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmInclineUnit;
        
        #line default
        #line hidden
        
        
        #line 1590 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmIncline;
        
        #line default
        #line hidden
        
        
        #line 1597 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmHeartRateUnit;
        
        #line default
        #line hidden
        
        
        #line 1604 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmHeartRate;
        
        #line default
        #line hidden
        
        
        #line 1611 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmPowerUnit;
        
        #line default
        #line hidden
        
        
        #line 1618 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmPower;
        
        #line default
        #line hidden
        
        
        #line 1625 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmResistanceUnit;
        
        #line default
        #line hidden
        
        
        #line 1632 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmResistance;
        
        #line default
        #line hidden
        
        
        #line 1639 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmBreathingRateUnit;
        
        #line default
        #line hidden
        
        
        #line 1646 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmBreathingRate;
        
        #line default
        #line hidden
        
        
        #line 1653 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmStrideLengthValueTypeUnit;
        
        #line default
        #line hidden
        
        
        #line 1660 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmStrideLengthValueType;
        
        #line default
        #line hidden
        
        
        #line 1667 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmMaxUserHeartRateUnit;
        
        #line default
        #line hidden
        
        
        #line 1674 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmMaxUserHeartRate;
        
        #line default
        #line hidden
        
        
        #line 1681 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmAltitudeGainUnit;
        
        #line default
        #line hidden
        
        
        #line 1688 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmAltitudeGain;
        
        #line default
        #line hidden
        
        
        #line 1695 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmAltitudeLossUnit;
        
        #line default
        #line hidden
        
        
        #line 1702 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmAltitudeLoss;
        
        #line default
        #line hidden
        
        
        #line 1709 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmAltitudeUnit;
        
        #line default
        #line hidden
        
        
        #line 1716 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmAltitude;
        
        #line default
        #line hidden
        
        
        #line 1723 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmCadenceUnit;
        
        #line default
        #line hidden
        
        
        #line 1730 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmCadence;
        
        #line default
        #line hidden
        
        
        #line 1737 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmLatitudeUnit;
        
        #line default
        #line hidden
        
        
        #line 1744 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmLatitude;
        
        #line default
        #line hidden
        
        
        #line 1751 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmLongitudeUnit;
        
        #line default
        #line hidden
        
        
        #line 1758 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmLongitude;
        
        #line default
        #line hidden
        
        
        #line 1765 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmSlopesUnit;
        
        #line default
        #line hidden
        
        
        #line 1772 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmSlopes;
        
        #line default
        #line hidden
        
        
        #line 1779 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmCaloriesIngestedUnit;
        
        #line default
        #line hidden
        
        
        #line 1786 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmCaloriesIngested;
        
        #line default
        #line hidden
        
        
        #line 1793 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmCarbohydrateIngestedUnit;
        
        #line default
        #line hidden
        
        
        #line 1800 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmCarbohydrateIngested;
        
        #line default
        #line hidden
        
        
        #line 1807 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmSusPhysActThresholdUnit;
        
        #line default
        #line hidden
        
        
        #line 1814 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmSusPhysActThreshold;
        
        #line default
        #line hidden
        
        
        #line 1821 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmActivityIntensityUnit;
        
        #line default
        #line hidden
        
        
        #line 1828 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmActivityIntensity;
        
        #line default
        #line hidden
        
        
        #line 1835 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmAscentTimeDistance_DistanceUnit;
        
        #line default
        #line hidden
        
        
        #line 1842 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmAscentTimeDistance_Distance;
        
        #line default
        #line hidden
        
        
        #line 1849 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmAscentTimeDistance_AscentTimeUnit;
        
        #line default
        #line hidden
        
        
        #line 1856 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label PmAscentTimeDistance_AscentTime;
        
        #line default
        #line hidden
        
        
        #line 1865 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Grid BodyWeightContent;
        
        #line default
        #line hidden
        
        
        #line 1867 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Grid BodyWeightViewOption;
        
        #line default
        #line hidden
        
        
        #line 1877 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button BodyWeightMeasure;
        
        #line default
        #line hidden
        
        
        #line 1892 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button BodyWeightWeekly;
        
        #line default
        #line hidden
        
        
        #line 1907 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button BodyWeightMonthly;
        
        #line default
        #line hidden
        
        
        #line 1922 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button BodyWeightYearly;
        
        #line default
        #line hidden
        
        
        #line 1937 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button BodyWeightAll;
        
        #line default
        #line hidden
        
        
        #line 1952 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button BodyWeightDataList;
        
        #line default
        #line hidden
        
        
        #line 1967 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Grid BodyWeightDataGrid;
        
        #line default
        #line hidden
        
        
        #line 1971 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label BwMeasureTime;
        
        #line default
        #line hidden
        
        
        #line 1978 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label BodyWeightUnitGraph;
        
        #line default
        #line hidden
        
        
        #line 1985 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label BodyWeightGraph;
        
        #line default
        #line hidden
        
        
        #line 1992 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label BodyHeightUnitGraph;
        
        #line default
        #line hidden
        
        
        #line 1999 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label BodyHeightGraph;
        
        #line default
        #line hidden
        
        
        #line 2006 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label BodyAgeUnitGraph;
        
        #line default
        #line hidden
        
        
        #line 2013 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label BodyAgeGraph;
        
        #line default
        #line hidden
        
        
        #line 2020 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label BodySexUnitGraph;
        
        #line default
        #line hidden
        
        
        #line 2027 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label BodySexGraph;
        
        #line default
        #line hidden
        
        
        #line 2034 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label BodyMassIndexGraphUnit;
        
        #line default
        #line hidden
        
        
        #line 2041 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label BodyMassIndexGraph;
        
        #line default
        #line hidden
        
        
        #line 2048 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label Blank;
        
        #line default
        #line hidden
        
        
        #line 2055 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label BodyBodyFatUnitGraph;
        
        #line default
        #line hidden
        
        
        #line 2062 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label BodyBodyFatGraph;
        
        #line default
        #line hidden
        
        
        #line 2069 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label BodyBodyMetaEngUnitGraph;
        
        #line default
        #line hidden
        
        
        #line 2076 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label BodyBodyMetaEngGraph;
        
        #line default
        #line hidden
        
        
        #line 2083 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label BodyVisceralFatUnitGraph;
        
        #line default
        #line hidden
        
        
        #line 2090 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label BodyVisceralFatGraph;
        
        #line default
        #line hidden
        
        
        #line 2097 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label BodyPhysicalAgeUnitGraph;
        
        #line default
        #line hidden
        
        
        #line 2104 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label BodyPhysicalAgeGraph;
        
        #line default
        #line hidden
        
        
        #line 2111 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label BodySmrV1UnitGraph;
        
        #line default
        #line hidden
        
        
        #line 2118 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label BodySmrV1Graph;
        
        #line default
        #line hidden
        
        
        #line 2126 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Grid BodyWeightGraphGrid;
        
        #line default
        #line hidden
        
        
        #line 2128 "..\..\mainwindow.xaml"
        internal RENVOTIX.HDP.CustomControls.HdpBwControl BodyWeightGraphCtrl;
        
        #line default
        #line hidden
        
        
        #line 2137 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Grid HeartRateContent;
        
        #line default
        #line hidden
        
        
        #line 2139 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Grid HeartRateViewOption;
        
        #line default
        #line hidden
        
        
        #line 2149 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button HeartRateMeasure;
        
        #line default
        #line hidden
        
        
        #line 2164 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button HeartRateWeekly;
        
        #line default
        #line hidden
        
        
        #line 2179 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button HeartRateMonthly;
        
        #line default
        #line hidden
        
        
        #line 2194 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button HeartRateYearly;
        
        #line default
        #line hidden
        
        
        #line 2209 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button HeartRateAll;
        
        #line default
        #line hidden
        
        
        #line 2224 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button HeartRateDataList;
        
        #line default
        #line hidden
        
        
        #line 2239 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Grid HeartRateDataGrid;
        
        #line default
        #line hidden
        
        
        #line 2243 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label HeartRateMeasureTime;
        
        #line default
        #line hidden
        
        
        #line 2250 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label HeartRateUnitGraph;
        
        #line default
        #line hidden
        
        
        #line 2257 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label HeartRateGraph;
        
        #line default
        #line hidden
        
        
        #line 2264 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label EnergyExpendedUnit;
        
        #line default
        #line hidden
        
        
        #line 2271 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label EnergyExpended;
        
        #line default
        #line hidden
        
        
        #line 2278 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label SensorLocation;
        
        #line default
        #line hidden
        
        
        #line 2285 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label ContactStatus;
        
        #line default
        #line hidden
        
        
        #line 2292 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label Interval;
        
        #line default
        #line hidden
        
        
        #line 2301 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label ResetEnergyResultLabel;
        
        #line default
        #line hidden
        
        
        #line 2306 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Grid HeartRateGraphGrid;
        
        #line default
        #line hidden
        
        
        #line 2308 "..\..\mainwindow.xaml"
        internal RENVOTIX.HDP.CustomControls.HdpHrControl HeartRateGraphCtrl;
        
        #line default
        #line hidden
        
        
        #line 2316 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Grid GlucoseContent;
        
        #line default
        #line hidden
        
        
        #line 2318 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Grid GlucoseViewOption;
        
        #line default
        #line hidden
        
        
        #line 2329 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button GlucoseMeasure;
        
        #line default
        #line hidden
        
        
        #line 2344 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button GlucoseWeekly;
        
        #line default
        #line hidden
        
        
        #line 2359 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button GlucoseMonthly;
        
        #line default
        #line hidden
        
        
        #line 2374 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button GlucoseYearly;
        
        #line default
        #line hidden
        
        
        #line 2389 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button GlucoseAll;
        
        #line default
        #line hidden
        
        
        #line 2404 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Button GlucoseDataList;
        
        #line default
        #line hidden
        
        
        #line 2419 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Grid GlucoseDataGrid;
        
        #line default
        #line hidden
        
        
        #line 2422 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label GlucoseMeasureTime;
        
        #line default
        #line hidden
        
        
        #line 2429 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label GlucoseBlank;
        
        #line default
        #line hidden
        
        
        #line 2437 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Grid GlucoseGraphGrid;
        
        #line default
        #line hidden
        
        
        #line 2439 "..\..\mainwindow.xaml"
        internal RENVOTIX.HDP.CustomControls.HdpGlucoseControl GlucoseGraphCtrl;
        
        #line default
        #line hidden
        
        
        #line 2447 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Grid LabelContent;
        
        #line default
        #line hidden
        
        
        #line 2448 "..\..\mainwindow.xaml"
        internal System.Windows.Controls.Label GraphTextLabel;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/RENVOTIX.HDP.UI;component/mainwindow.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\mainwindow.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.window = ((MainWindow)(target));
            
            #line 104 "..\..\mainwindow.xaml"
            this.window.Loaded += new System.Windows.RoutedEventHandler(this.window_Loaded);
            
            #line default
            #line hidden
            
            #line 105 "..\..\mainwindow.xaml"
            this.window.KeyUp += new System.Windows.Input.KeyEventHandler(this.window_KeyUp);
            
            #line default
            #line hidden
            
            #line 106 "..\..\mainwindow.xaml"
            this.window.Closed += new System.EventHandler(this.window_Closed);
            
            #line default
            #line hidden
            return;
            case 2:
            this.stackPanel = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 3:
            this.CustomTitleBar = ((System.Windows.Controls.Grid)(target));
            return;
            case 4:
            this.image1 = ((System.Windows.Controls.Image)(target));
            
            #line 156 "..\..\mainwindow.xaml"
            this.image1.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.Debug_MouseDown);
            
            #line default
            #line hidden
            return;
            case 5:
            this.Close = ((System.Windows.Controls.Button)(target));
            
            #line 159 "..\..\mainwindow.xaml"
            this.Close.Click += new System.Windows.RoutedEventHandler(this.close_Click);
            
            #line default
            #line hidden
            return;
            case 6:
            this.Minimize = ((System.Windows.Controls.Button)(target));
            
            #line 187 "..\..\mainwindow.xaml"
            this.Minimize.Click += new System.Windows.RoutedEventHandler(this.minimize_Click);
            
            #line default
            #line hidden
            return;
            case 7:
            this.Setting = ((System.Windows.Controls.Button)(target));
            
            #line 215 "..\..\mainwindow.xaml"
            this.Setting.Click += new System.Windows.RoutedEventHandler(this.setting_Click);
            
            #line default
            #line hidden
            return;
            case 8:
            this.UserView = ((System.Windows.Controls.Button)(target));
            
            #line 244 "..\..\mainwindow.xaml"
            this.UserView.Click += new System.Windows.RoutedEventHandler(this.SwitchView_Click);
            
            #line default
            #line hidden
            return;
            case 9:
            this.BloodPressureView = ((System.Windows.Controls.Button)(target));
            
            #line 269 "..\..\mainwindow.xaml"
            this.BloodPressureView.Click += new System.Windows.RoutedEventHandler(this.SwitchView_Click);
            
            #line default
            #line hidden
            return;
            case 10:
            this.BodyWeightView = ((System.Windows.Controls.Button)(target));
            
            #line 294 "..\..\mainwindow.xaml"
            this.BodyWeightView.Click += new System.Windows.RoutedEventHandler(this.SwitchView_Click);
            
            #line default
            #line hidden
            return;
            case 11:
            this.PedometerView = ((System.Windows.Controls.Button)(target));
            
            #line 319 "..\..\mainwindow.xaml"
            this.PedometerView.Click += new System.Windows.RoutedEventHandler(this.SwitchView_Click);
            
            #line default
            #line hidden
            return;
            case 12:
            this.GlucoseView = ((System.Windows.Controls.Button)(target));
            
            #line 344 "..\..\mainwindow.xaml"
            this.GlucoseView.Click += new System.Windows.RoutedEventHandler(this.SwitchView_Click);
            
            #line default
            #line hidden
            return;
            case 13:
            this.BodyTempView = ((System.Windows.Controls.Button)(target));
            
            #line 369 "..\..\mainwindow.xaml"
            this.BodyTempView.Click += new System.Windows.RoutedEventHandler(this.SwitchView_Click);
            
            #line default
            #line hidden
            return;
            case 14:
            this.HeartRateView = ((System.Windows.Controls.Button)(target));
            
            #line 394 "..\..\mainwindow.xaml"
            this.HeartRateView.Click += new System.Windows.RoutedEventHandler(this.SwitchView_Click);
            
            #line default
            #line hidden
            return;
            case 15:
            this.menu1 = ((System.Windows.Controls.Menu)(target));
            return;
            case 16:
            this.LangMenu = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 17:
            this.zh_CN = ((System.Windows.Controls.MenuItem)(target));
            
            #line 432 "..\..\mainwindow.xaml"
            this.zh_CN.Click += new System.Windows.RoutedEventHandler(this.SetLanguageClick);
            
            #line default
            #line hidden
            return;
            case 18:
            this.en_US = ((System.Windows.Controls.MenuItem)(target));
            
            #line 445 "..\..\mainwindow.xaml"
            this.en_US.Click += new System.Windows.RoutedEventHandler(this.SetLanguageClick);
            
            #line default
            #line hidden
            return;
            case 19:
            this.CustomToolBar = ((System.Windows.Controls.Grid)(target));
            return;
            case 20:
            this.CurrentUserInfo = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 21:
            this.Toolbar_Label_Name = ((System.Windows.Controls.Label)(target));
            return;
            case 22:
            this.Toolbar_Label_Current_Name = ((System.Windows.Controls.Label)(target));
            return;
            case 23:
            this.Toolbar_Label_Memo1 = ((System.Windows.Controls.Label)(target));
            return;
            case 24:
            this.Toolbar_Label_Current_Memo1 = ((System.Windows.Controls.Label)(target));
            return;
            case 25:
            this.Toolbar_Label_Memo2 = ((System.Windows.Controls.Label)(target));
            return;
            case 26:
            this.Toolbar_Label_Current_Memo2 = ((System.Windows.Controls.Label)(target));
            return;
            case 27:
            this.PedometerToolBar = ((System.Windows.Controls.Grid)(target));
            return;
            case 28:
            this.BloodPressureToolBar = ((System.Windows.Controls.Grid)(target));
            return;
            case 29:
            this.BPDownloadData = ((System.Windows.Controls.Button)(target));
            return;
            case 30:
            this.BPPrint = ((System.Windows.Controls.Button)(target));
            return;
            case 31:
            this.BPOption = ((System.Windows.Controls.Button)(target));
            return;
            case 32:
            this.BPExpotrToPdf = ((System.Windows.Controls.Button)(target));
            return;
            case 33:
            this.BPExportToCsy = ((System.Windows.Controls.Button)(target));
            return;
            case 34:
            this.BodyTempToolBar = ((System.Windows.Controls.Grid)(target));
            return;
            case 35:
            this.BodyTemp = ((System.Windows.Controls.Button)(target));
            return;
            case 36:
            this.UserToolBar2 = ((System.Windows.Controls.Grid)(target));
            return;
            case 37:
            this.Adduser = ((System.Windows.Controls.Button)(target));
            
            #line 681 "..\..\mainwindow.xaml"
            this.Adduser.Click += new System.Windows.RoutedEventHandler(this.AddUser_Click);
            
            #line default
            #line hidden
            return;
            case 38:
            this.EditUser = ((System.Windows.Controls.Button)(target));
            
            #line 704 "..\..\mainwindow.xaml"
            this.EditUser.Click += new System.Windows.RoutedEventHandler(this.EditUser_Click);
            
            #line default
            #line hidden
            return;
            case 39:
            this.DeleteUser = ((System.Windows.Controls.Button)(target));
            
            #line 725 "..\..\mainwindow.xaml"
            this.DeleteUser.Click += new System.Windows.RoutedEventHandler(this.DeleteUser_Click);
            
            #line default
            #line hidden
            return;
            case 40:
            this.LastGraph = ((System.Windows.Controls.Button)(target));
            
            #line 750 "..\..\mainwindow.xaml"
            this.LastGraph.Click += new System.Windows.RoutedEventHandler(this.LastGraph_Click);
            
            #line default
            #line hidden
            return;
            case 41:
            this.NextGraph = ((System.Windows.Controls.Button)(target));
            
            #line 777 "..\..\mainwindow.xaml"
            this.NextGraph.Click += new System.Windows.RoutedEventHandler(this.NextGraph_Click);
            
            #line default
            #line hidden
            return;
            case 42:
            this.DebugLabel = ((System.Windows.Controls.Label)(target));
            return;
            case 43:
            this.ContentGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 44:
            this.UserContent = ((System.Windows.Controls.Grid)(target));
            return;
            case 45:
            this.UserEditPanel = ((System.Windows.Controls.Grid)(target));
            return;
            case 46:
            this.Label_UserName = ((System.Windows.Controls.Label)(target));
            return;
            case 47:
            this.TB_UserName = ((System.Windows.Controls.TextBox)(target));
            return;
            case 48:
            this.Label_Memo1 = ((System.Windows.Controls.Label)(target));
            return;
            case 49:
            this.TB_Memo1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 50:
            this.Label_Memo2 = ((System.Windows.Controls.Label)(target));
            return;
            case 51:
            this.TB_Memo2 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 52:
            this.UserListPanel = ((System.Windows.Controls.Grid)(target));
            return;
            case 53:
            this.UserListBox = ((System.Windows.Controls.ListView)(target));
            
            #line 872 "..\..\mainwindow.xaml"
            this.UserListBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.UserListBox_SelectionChanged);
            
            #line default
            #line hidden
            return;
            case 54:
            this.UserToolBar = ((System.Windows.Controls.Grid)(target));
            return;
            case 55:
            this.Adduser2 = ((System.Windows.Controls.Button)(target));
            
            #line 904 "..\..\mainwindow.xaml"
            this.Adduser2.Click += new System.Windows.RoutedEventHandler(this.AddUser_Click);
            
            #line default
            #line hidden
            return;
            case 56:
            this.EditUser2 = ((System.Windows.Controls.Button)(target));
            
            #line 928 "..\..\mainwindow.xaml"
            this.EditUser2.Click += new System.Windows.RoutedEventHandler(this.EditUser_Click);
            
            #line default
            #line hidden
            return;
            case 57:
            this.DeleteUser2 = ((System.Windows.Controls.Button)(target));
            
            #line 950 "..\..\mainwindow.xaml"
            this.DeleteUser2.Click += new System.Windows.RoutedEventHandler(this.DeleteUser_Click);
            
            #line default
            #line hidden
            return;
            case 58:
            this.BodyTempContent = ((System.Windows.Controls.Grid)(target));
            return;
            case 59:
            this.BodyTempViewOption = ((System.Windows.Controls.Grid)(target));
            return;
            case 60:
            this.BodyTempMeasure = ((System.Windows.Controls.Button)(target));
            return;
            case 61:
            this.BodyTempWeekly = ((System.Windows.Controls.Button)(target));
            return;
            case 62:
            this.BodyTempMonthly = ((System.Windows.Controls.Button)(target));
            return;
            case 63:
            this.BodyTempYearly = ((System.Windows.Controls.Button)(target));
            return;
            case 64:
            this.BodyTempAll = ((System.Windows.Controls.Button)(target));
            return;
            case 65:
            this.BodyTempDataList = ((System.Windows.Controls.Button)(target));
            return;
            case 66:
            this.BodyTempGraphGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 67:
            this.BodyTempGraphCtrl = ((RENVOTIX.HDP.CustomControls.HdpTmControl)(target));
            return;
            case 68:
            this.BodyTempDataGraphGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 69:
            this.TmMeasureTime = ((System.Windows.Controls.Label)(target));
            return;
            case 70:
            this.ThermometerValueUnit = ((System.Windows.Controls.Label)(target));
            return;
            case 71:
            this.ThermometerValue = ((System.Windows.Controls.Label)(target));
            return;
            case 72:
            this.ThermometerType = ((System.Windows.Controls.Label)(target));
            return;
            case 73:
            this.LEInvervalSetting = ((System.Windows.Controls.Button)(target));
            
            #line 1110 "..\..\mainwindow.xaml"
            this.LEInvervalSetting.Click += new System.Windows.RoutedEventHandler(this.LEInvervalSetting_Click);
            
            #line default
            #line hidden
            return;
            case 74:
            this.BloodPressureContent = ((System.Windows.Controls.Grid)(target));
            return;
            case 75:
            this.BloodPressureViewOption = ((System.Windows.Controls.Grid)(target));
            return;
            case 76:
            this.BPMeasure = ((System.Windows.Controls.Button)(target));
            return;
            case 77:
            this.BPWeekly = ((System.Windows.Controls.Button)(target));
            return;
            case 78:
            this.BPMonthly = ((System.Windows.Controls.Button)(target));
            return;
            case 79:
            this.BPYearly = ((System.Windows.Controls.Button)(target));
            return;
            case 80:
            this.BPAll = ((System.Windows.Controls.Button)(target));
            return;
            case 81:
            this.BPDataList = ((System.Windows.Controls.Button)(target));
            return;
            case 82:
            this.BloodPressureGraphGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 83:
            this.BloodPressureGraphCtrl = ((RENVOTIX.HDP.CustomControls.HdpBpControl)(target));
            return;
            case 84:
            this.BloodPressureDataGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 85:
            this.BpMeasureTime = ((System.Windows.Controls.Label)(target));
            return;
            case 86:
            this.LowPresssureUnit = ((System.Windows.Controls.Label)(target));
            return;
            case 87:
            this.LowPresssure = ((System.Windows.Controls.Label)(target));
            return;
            case 88:
            this.BpHighPresssureUnit = ((System.Windows.Controls.Label)(target));
            return;
            case 89:
            this.BpHighPresssure = ((System.Windows.Controls.Label)(target));
            return;
            case 90:
            this.BpMeanValueUnit = ((System.Windows.Controls.Label)(target));
            return;
            case 91:
            this.BpMeanValue = ((System.Windows.Controls.Label)(target));
            return;
            case 92:
            this.PulseRateUnit = ((System.Windows.Controls.Label)(target));
            return;
            case 93:
            this.PulseRate = ((System.Windows.Controls.Label)(target));
            return;
            case 94:
            this.MeasureStatue = ((System.Windows.Controls.Label)(target));
            return;
            case 95:
            this.PedometerContent = ((System.Windows.Controls.Grid)(target));
            return;
            case 96:
            this.PedometerViewOption = ((System.Windows.Controls.Grid)(target));
            return;
            case 97:
            this.PedometerMeasure = ((System.Windows.Controls.Button)(target));
            return;
            case 98:
            this.PedometerWeekly = ((System.Windows.Controls.Button)(target));
            return;
            case 99:
            this.PedometerMonthly = ((System.Windows.Controls.Button)(target));
            return;
            case 100:
            this.PedometerYearly = ((System.Windows.Controls.Button)(target));
            return;
            case 101:
            this.PedometerAll = ((System.Windows.Controls.Button)(target));
            return;
            case 102:
            this.PedometerDataList = ((System.Windows.Controls.Button)(target));
            return;
            case 103:
            this.PedometerGraphGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 104:
            this.PedometerGraphCtrl = ((RENVOTIX.HDP.CustomControls.HdpPmControl)(target));
            return;
            case 105:
            this.PedometerDataGraphGrid = ((System.Windows.Controls.DockPanel)(target));
            return;
            case 106:
            this.SessionTreeView = ((System.Windows.Controls.TreeView)(target));
            
            #line 1442 "..\..\mainwindow.xaml"
            this.SessionTreeView.SelectedItemChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.SessionTreeView_SelectedItemChanged);
            
            #line default
            #line hidden
            return;
            case 107:
            this.PmMeasureTime = ((System.Windows.Controls.Label)(target));
            return;
            case 108:
            this.PmStrideLengthUnit = ((System.Windows.Controls.Label)(target));
            return;
            case 109:
            this.PmStrideLength = ((System.Windows.Controls.Label)(target));
            return;
            case 110:
            this.PmDistanceUnit = ((System.Windows.Controls.Label)(target));
            return;
            case 111:
            this.PmDistance = ((System.Windows.Controls.Label)(target));
            return;
            case 112:
            this.PmEnergyExpendedUnit = ((System.Windows.Controls.Label)(target));
            return;
            case 113:
            this.PmEnergyExpended = ((System.Windows.Controls.Label)(target));
            return;
            case 114:
            this.PmActivityTimeUnit = ((System.Windows.Controls.Label)(target));
            return;
            case 115:
            this.PmActivityTime = ((System.Windows.Controls.Label)(target));
            return;
            case 116:
            this.PmDistanceStepUnit = ((System.Windows.Controls.Label)(target));
            return;
            case 117:
            this.PmDistanceStep = ((System.Windows.Controls.Label)(target));
            return;
            case 118:
            this.PmValidStepsUnit = ((System.Windows.Controls.Label)(target));
            return;
            case 119:
            this.PmValidSteps = ((System.Windows.Controls.Label)(target));
            return;
            case 120:
            this.PmFatBurningUnit = ((System.Windows.Controls.Label)(target));
            return;
            case 121:
            this.PmFatBurning = ((System.Windows.Controls.Label)(target));
            return;
            case 122:
            this.PmBodyWeightUnit = ((System.Windows.Controls.Label)(target));
            return;
            case 123:
            this.PmBodyWeight = ((System.Windows.Controls.Label)(target));
            return;
            case 124:
            this.PmSpeedUnit = ((System.Windows.Controls.Label)(target));
            return;
            case 125:
            this.PmSpeed = ((System.Windows.Controls.Label)(target));
            return;
            case 126:
            this.PmInclineUnit = ((System.Windows.Controls.Label)(target));
            return;
            case 127:
            this.PmIncline = ((System.Windows.Controls.Label)(target));
            return;
            case 128:
            this.PmHeartRateUnit = ((System.Windows.Controls.Label)(target));
            return;
            case 129:
            this.PmHeartRate = ((System.Windows.Controls.Label)(target));
            return;
            case 130:
            this.PmPowerUnit = ((System.Windows.Controls.Label)(target));
            return;
            case 131:
            this.PmPower = ((System.Windows.Controls.Label)(target));
            return;
            case 132:
            this.PmResistanceUnit = ((System.Windows.Controls.Label)(target));
            return;
            case 133:
            this.PmResistance = ((System.Windows.Controls.Label)(target));
            return;
            case 134:
            this.PmBreathingRateUnit = ((System.Windows.Controls.Label)(target));
            return;
            case 135:
            this.PmBreathingRate = ((System.Windows.Controls.Label)(target));
            return;
            case 136:
            this.PmStrideLengthValueTypeUnit = ((System.Windows.Controls.Label)(target));
            return;
            case 137:
            this.PmStrideLengthValueType = ((System.Windows.Controls.Label)(target));
            return;
            case 138:
            this.PmMaxUserHeartRateUnit = ((System.Windows.Controls.Label)(target));
            return;
            case 139:
            this.PmMaxUserHeartRate = ((System.Windows.Controls.Label)(target));
            return;
            case 140:
            this.PmAltitudeGainUnit = ((System.Windows.Controls.Label)(target));
            return;
            case 141:
            this.PmAltitudeGain = ((System.Windows.Controls.Label)(target));
            return;
            case 142:
            this.PmAltitudeLossUnit = ((System.Windows.Controls.Label)(target));
            return;
            case 143:
            this.PmAltitudeLoss = ((System.Windows.Controls.Label)(target));
            return;
            case 144:
            this.PmAltitudeUnit = ((System.Windows.Controls.Label)(target));
            return;
            case 145:
            this.PmAltitude = ((System.Windows.Controls.Label)(target));
            return;
            case 146:
            this.PmCadenceUnit = ((System.Windows.Controls.Label)(target));
            return;
            case 147:
            this.PmCadence = ((System.Windows.Controls.Label)(target));
            return;
            case 148:
            this.PmLatitudeUnit = ((System.Windows.Controls.Label)(target));
            return;
            case 149:
            this.PmLatitude = ((System.Windows.Controls.Label)(target));
            return;
            case 150:
            this.PmLongitudeUnit = ((System.Windows.Controls.Label)(target));
            return;
            case 151:
            this.PmLongitude = ((System.Windows.Controls.Label)(target));
            return;
            case 152:
            this.PmSlopesUnit = ((System.Windows.Controls.Label)(target));
            return;
            case 153:
            this.PmSlopes = ((System.Windows.Controls.Label)(target));
            return;
            case 154:
            this.PmCaloriesIngestedUnit = ((System.Windows.Controls.Label)(target));
            return;
            case 155:
            this.PmCaloriesIngested = ((System.Windows.Controls.Label)(target));
            return;
            case 156:
            this.PmCarbohydrateIngestedUnit = ((System.Windows.Controls.Label)(target));
            return;
            case 157:
            this.PmCarbohydrateIngested = ((System.Windows.Controls.Label)(target));
            return;
            case 158:
            this.PmSusPhysActThresholdUnit = ((System.Windows.Controls.Label)(target));
            return;
            case 159:
            this.PmSusPhysActThreshold = ((System.Windows.Controls.Label)(target));
            return;
            case 160:
            this.PmActivityIntensityUnit = ((System.Windows.Controls.Label)(target));
            return;
            case 161:
            this.PmActivityIntensity = ((System.Windows.Controls.Label)(target));
            return;
            case 162:
            this.PmAscentTimeDistance_DistanceUnit = ((System.Windows.Controls.Label)(target));
            return;
            case 163:
            this.PmAscentTimeDistance_Distance = ((System.Windows.Controls.Label)(target));
            return;
            case 164:
            this.PmAscentTimeDistance_AscentTimeUnit = ((System.Windows.Controls.Label)(target));
            return;
            case 165:
            this.PmAscentTimeDistance_AscentTime = ((System.Windows.Controls.Label)(target));
            return;
            case 166:
            this.BodyWeightContent = ((System.Windows.Controls.Grid)(target));
            return;
            case 167:
            this.BodyWeightViewOption = ((System.Windows.Controls.Grid)(target));
            return;
            case 168:
            this.BodyWeightMeasure = ((System.Windows.Controls.Button)(target));
            return;
            case 169:
            this.BodyWeightWeekly = ((System.Windows.Controls.Button)(target));
            return;
            case 170:
            this.BodyWeightMonthly = ((System.Windows.Controls.Button)(target));
            return;
            case 171:
            this.BodyWeightYearly = ((System.Windows.Controls.Button)(target));
            return;
            case 172:
            this.BodyWeightAll = ((System.Windows.Controls.Button)(target));
            return;
            case 173:
            this.BodyWeightDataList = ((System.Windows.Controls.Button)(target));
            return;
            case 174:
            this.BodyWeightDataGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 175:
            this.BwMeasureTime = ((System.Windows.Controls.Label)(target));
            return;
            case 176:
            this.BodyWeightUnitGraph = ((System.Windows.Controls.Label)(target));
            return;
            case 177:
            this.BodyWeightGraph = ((System.Windows.Controls.Label)(target));
            return;
            case 178:
            this.BodyHeightUnitGraph = ((System.Windows.Controls.Label)(target));
            return;
            case 179:
            this.BodyHeightGraph = ((System.Windows.Controls.Label)(target));
            return;
            case 180:
            this.BodyAgeUnitGraph = ((System.Windows.Controls.Label)(target));
            return;
            case 181:
            this.BodyAgeGraph = ((System.Windows.Controls.Label)(target));
            return;
            case 182:
            this.BodySexUnitGraph = ((System.Windows.Controls.Label)(target));
            return;
            case 183:
            this.BodySexGraph = ((System.Windows.Controls.Label)(target));
            return;
            case 184:
            this.BodyMassIndexGraphUnit = ((System.Windows.Controls.Label)(target));
            return;
            case 185:
            this.BodyMassIndexGraph = ((System.Windows.Controls.Label)(target));
            return;
            case 186:
            this.Blank = ((System.Windows.Controls.Label)(target));
            return;
            case 187:
            this.BodyBodyFatUnitGraph = ((System.Windows.Controls.Label)(target));
            return;
            case 188:
            this.BodyBodyFatGraph = ((System.Windows.Controls.Label)(target));
            return;
            case 189:
            this.BodyBodyMetaEngUnitGraph = ((System.Windows.Controls.Label)(target));
            return;
            case 190:
            this.BodyBodyMetaEngGraph = ((System.Windows.Controls.Label)(target));
            return;
            case 191:
            this.BodyVisceralFatUnitGraph = ((System.Windows.Controls.Label)(target));
            return;
            case 192:
            this.BodyVisceralFatGraph = ((System.Windows.Controls.Label)(target));
            return;
            case 193:
            this.BodyPhysicalAgeUnitGraph = ((System.Windows.Controls.Label)(target));
            return;
            case 194:
            this.BodyPhysicalAgeGraph = ((System.Windows.Controls.Label)(target));
            return;
            case 195:
            this.BodySmrV1UnitGraph = ((System.Windows.Controls.Label)(target));
            return;
            case 196:
            this.BodySmrV1Graph = ((System.Windows.Controls.Label)(target));
            return;
            case 197:
            this.BodyWeightGraphGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 198:
            this.BodyWeightGraphCtrl = ((RENVOTIX.HDP.CustomControls.HdpBwControl)(target));
            return;
            case 199:
            this.HeartRateContent = ((System.Windows.Controls.Grid)(target));
            return;
            case 200:
            this.HeartRateViewOption = ((System.Windows.Controls.Grid)(target));
            return;
            case 201:
            this.HeartRateMeasure = ((System.Windows.Controls.Button)(target));
            return;
            case 202:
            this.HeartRateWeekly = ((System.Windows.Controls.Button)(target));
            return;
            case 203:
            this.HeartRateMonthly = ((System.Windows.Controls.Button)(target));
            return;
            case 204:
            this.HeartRateYearly = ((System.Windows.Controls.Button)(target));
            return;
            case 205:
            this.HeartRateAll = ((System.Windows.Controls.Button)(target));
            return;
            case 206:
            this.HeartRateDataList = ((System.Windows.Controls.Button)(target));
            return;
            case 207:
            this.HeartRateDataGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 208:
            this.HeartRateMeasureTime = ((System.Windows.Controls.Label)(target));
            return;
            case 209:
            this.HeartRateUnitGraph = ((System.Windows.Controls.Label)(target));
            return;
            case 210:
            this.HeartRateGraph = ((System.Windows.Controls.Label)(target));
            return;
            case 211:
            this.EnergyExpendedUnit = ((System.Windows.Controls.Label)(target));
            return;
            case 212:
            this.EnergyExpended = ((System.Windows.Controls.Label)(target));
            return;
            case 213:
            this.SensorLocation = ((System.Windows.Controls.Label)(target));
            return;
            case 214:
            this.ContactStatus = ((System.Windows.Controls.Label)(target));
            return;
            case 215:
            this.Interval = ((System.Windows.Controls.Label)(target));
            return;
            case 216:
            
            #line 2299 "..\..\mainwindow.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.ResetEnergy_Click);
            
            #line default
            #line hidden
            return;
            case 217:
            this.ResetEnergyResultLabel = ((System.Windows.Controls.Label)(target));
            return;
            case 218:
            this.HeartRateGraphGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 219:
            this.HeartRateGraphCtrl = ((RENVOTIX.HDP.CustomControls.HdpHrControl)(target));
            return;
            case 220:
            this.GlucoseContent = ((System.Windows.Controls.Grid)(target));
            return;
            case 221:
            this.GlucoseViewOption = ((System.Windows.Controls.Grid)(target));
            return;
            case 222:
            this.GlucoseMeasure = ((System.Windows.Controls.Button)(target));
            return;
            case 223:
            this.GlucoseWeekly = ((System.Windows.Controls.Button)(target));
            return;
            case 224:
            this.GlucoseMonthly = ((System.Windows.Controls.Button)(target));
            return;
            case 225:
            this.GlucoseYearly = ((System.Windows.Controls.Button)(target));
            return;
            case 226:
            this.GlucoseAll = ((System.Windows.Controls.Button)(target));
            return;
            case 227:
            this.GlucoseDataList = ((System.Windows.Controls.Button)(target));
            return;
            case 228:
            this.GlucoseDataGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 229:
            this.GlucoseMeasureTime = ((System.Windows.Controls.Label)(target));
            return;
            case 230:
            this.GlucoseBlank = ((System.Windows.Controls.Label)(target));
            return;
            case 231:
            this.GlucoseGraphGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 232:
            this.GlucoseGraphCtrl = ((RENVOTIX.HDP.CustomControls.HdpGlucoseControl)(target));
            return;
            case 233:
            this.LabelContent = ((System.Windows.Controls.Grid)(target));
            return;
            case 234:
            this.GraphTextLabel = ((System.Windows.Controls.Label)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
