using System.Windows;

namespace RENVOTIX.HDP.UI
{
    /// <summary>
    /// The program's start: StartupUri in App.xaml creates MainWindow and shows it.
    /// </summary>
    public partial class App : Application
    {
    }
}
