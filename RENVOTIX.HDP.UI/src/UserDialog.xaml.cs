using System;
using System.Windows;
using RENVOTIX.HDP.HDPData;

namespace RENVOTIX.HDP.UI
{
    /// <summary>
    /// Adds, edits or deletes a user. MainWindow sets dialogType and joins the matching handler
    /// to HdpUserManager.
    /// </summary>
    public partial class UserDialog : Window
    {
        public enum DialogType
        {
            AddUser,
            EditUser,
            DeleteUser
        }

        public DialogType dialogType;

        public event Action<UserInfo> AddUserHandler;
        public event Action<UserInfo> EditUserHandler;
        public event Action<UserInfo> DeleteUserHandler;

        /// <summary>
        /// The user shown in the boxes; null when adding.
        /// </summary>
        private UserInfo userInfo;

        public UserDialog(MainWindow mainWindow, UserInfo user)
        {
            InitializeComponent();
            this.FlowDirection = ConfigManager.GetFlowDirection(mainWindow.LastLanguageName);
            userInfo = user;
            if (user != null)
            {
                TB_UserName.Text = user.Name;
                TB_Memo1.Text = user.Memo1;
                TB_Memo2.Text = user.Memo2;
            }
        }

        /// <summary>
        /// Adding and editing hand over a new UserInfo with a new ID, which is what lets
        /// HdpUserManager.EditUser replace the current user; deleting hands over the shown user.
        /// </summary>
        private void OKBtn_Click(object sender, RoutedEventArgs e)
        {
            if (dialogType == DialogType.DeleteUser)
            {
                DeleteUserHandler(userInfo);
            }
            else
            {
                UserInfo newUser = new UserInfo { Name = TB_UserName.Text, Memo1 = TB_Memo1.Text, Memo2 = TB_Memo2.Text };
                if (dialogType == DialogType.AddUser)
                    AddUserHandler(newUser);
                else
                    EditUserHandler(newUser);
            }
            this.Close();
        }

        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
