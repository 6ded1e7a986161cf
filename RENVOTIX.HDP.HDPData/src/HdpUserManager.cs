/*
 * Keeps the list of users in a UTF-16 text file, one user per line, with the four fields ID, name
 * and two memos separated by '#'. HdpUserManager loads that file into UserList and adds a guest
 * when the list is empty. After every add or delete it rewrites the whole file from UserList
 * through SaveList. Users are told apart by name: adding refuses an empty or taken name, and
 * deleting looks the user up by name and then resets the selection of the ListView given to the
 * constructor.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Windows.Controls;

namespace RENVOTIX.HDP.HDPData
{
    public class UserInfo 
    {
        public static char LineSpliter = '\n';
        public static char WordSpliter = '#';

        /// <summary>
        /// The ID is the current local time in round-trip ("o") format with each ':' replaced by
        /// '_', so it contains no '#' and is stored without escaping.
        /// </summary>
        public UserInfo()
        {
            this.ID = System.DateTime.Now.ToString("o").Replace(':', '_');
        }
        public string ID { get; set; }
        public string Name { get; set; }
        public string Memo1 { get; set; }
        public string Memo2 { get; set; }

        /// <summary>
        /// Declared without override, this hides Object.ToString. WriteUserInfo calls it through
        /// UserInfo-typed variables, so this version is the one written to the file.
        /// </summary>
        public string ToString()
        {
            // '%' and '#' in a name or memo are written as %25 and %23, so the line keeps its four
            // words.
            return ID + WordSpliter + Escape(Name) + WordSpliter +Escape(Memo1)+WordSpliter+Escape(Memo2);
        }
        /// <summary>
        /// Only a line that splits into exactly four words is applied; otherwise the object keeps
        /// its new time-based ID and a null name and memos.
        /// </summary>
        public void FromString(string value)
        {
            string[] words = value.Split(WordSpliter);
            if (words.Length == 4)
            {
                this.ID = words[0];
                this.Name = Unescape(words[1]);
                this.Memo1 = Unescape(words[2]);
                this.Memo2 = Unescape(words[3]);
            }
        }

        private static string Escape(string value)
        {
            return value == null ? null : value.Replace("%", "%25").Replace(WordSpliter.ToString(), "%23");
        }

        private static string Unescape(string value)
        {
            // "%23" is restored before "%25" so escaped text comes back whole. For example, "a%23"
            // is stored as "a%2523"; the first Replace finds no "%23" in it, and the second gives
            // "a%23" again.
            return value.Replace("%23", WordSpliter.ToString()).Replace("%25", "%");
        }
    }

    public class HdpUserManager
    {
        public string Path =  System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData)
            +"\\Pritebex\\HDP\\data\\userList.txt";
        private char LineSpliter = '\n';
        private char WordSpliter = '#';

        /// <summary>
        /// LoadUser replaces this collection with a new instance, so anything bound to the previous
        /// instance must be rebound after loading.
        /// </summary>
        public ObservableCollection<UserInfo> UserList = new ObservableCollection<UserInfo>();
        private ListView listView;
        public UserInfo CurrentUser
        {
            get;
            set;
        }

        public HdpUserManager(ListView listViewCtrl)
        {
            listView = listViewCtrl;
        }

        /// <summary>
        /// Reading stops at the first empty line as well as at end of file, so users after a blank
        /// line are not loaded.
        /// </summary>
        public void LoadUser()
        {
            UserList = new ObservableCollection<UserInfo>();
            if (File.Exists(Path))
            {
                // Open file for reading
                using (StreamReader sr = new StreamReader(Path, Encoding.Unicode))
                {
                    string itemline = null;

                    // Read till not-null
                    while (!string.IsNullOrEmpty(itemline = sr.ReadLine()))
                    {
                        // insert it into list
                        UserInfo info = new UserInfo();
                        info.FromString(itemline);

                        UserList.Add(info);
                    }
                }
            }
            
            //at least one user
            if (UserList.Count == 0)
            {
                // An empty or missing file yields a single Guest user, saved at once so the file
                // exists afterwards.
                UserList.Add(new UserInfo
                 {
                     Name = "Guest",
                     Memo1 = "For guest only. Try to create personal account from \"Add User\"."
                 });
                SaveList();
            }
        }

        /// <summary>
        /// The name check is exact and case-sensitive, and a refused user is dropped without
        /// notice.
        /// </summary>
        public void AddUser(UserInfo userInfo)
        {
            if (string.IsNullOrEmpty(userInfo.Name) || GetUser(userInfo.Name) != null)
            {
                return;
            }

            //store to file
            UserList.Add(userInfo);
            SaveList();
        }

        public void EditUser(UserInfo userInfo)
        {
            // An empty name, or one that another user has, would make AddUser refuse the new
            // info after the current user is gone, so such an edit is refused first.
            UserInfo sameName = GetUser(userInfo.Name);
            if (string.IsNullOrEmpty(userInfo.Name) || (sameName != null && sameName != CurrentUser))
            {
                return;
            }

            // userInfo must carry an ID that no listed user has, as a new UserInfo gets from its
            // constructor. Passing an object already in UserList makes the edit do nothing.
            foreach (var v in UserList)
            {
                if (v.ID == userInfo.ID)
                {
                    return;
                }
            }

            // CurrentUser must be set, because DeleteUser reads its Name. The file is rewritten
            // twice: once after the delete and once after the add.
            DeleteUser(CurrentUser); 
            AddUser(userInfo);
            
        }

        /// <summary>
        /// Removes the first user with the same name, not necessarily the given object. If none
        /// matches, Remove(null) returns false, but the file is still rewritten and the selection
        /// still moves to the first row.
        /// </summary>
        public void DeleteUser( UserInfo userInfo)
        {
            UserInfo user = GetUser(userInfo.Name);
            UserList.Remove(user);
            SaveList();
           
            listView.SelectedIndex = 0;
        }

        private void WriteUserInfo( UserInfo userInfo)
        {
            using (StreamWriter sw = new StreamWriter(Path, true, Encoding.Unicode))
            {
                string str = userInfo.ToString();
                sw.WriteLine(str);
            }
        }

        private void WriteUserInfo(ObservableCollection<UserInfo> userInfoList)
        {
            using (StreamWriter sw = new StreamWriter(Path, true, Encoding.Unicode))
            {
                foreach (var v in userInfoList)
                {
                    string str = v.ToString();
                    sw.WriteLine(str);
                }
            }
        }

        private UserInfo GetUser( string userName)
        {
            foreach(UserInfo v in UserList)
            {
                if(v.Name==userName)
                {
                    return v;
                }
            }
            return null;
        }

        /// <summary>
        /// Deleting first matters because WriteUserInfo opens the file in append mode; with the old
        /// file gone, the append starts an empty file that receives the whole list.
        /// </summary>
        private void SaveList()
        {
            //first remove old file
            if (File.Exists(Path))
            {
                File.Delete(Path);
            }
            else
            {
               string tempPath =Path.Replace('/', '\\');
               int pos= tempPath.LastIndexOf('\\');
               string folder = tempPath.Substring(0, pos);
               if (!System.IO.Directory.Exists(folder))
               {
                   System.IO.Directory.CreateDirectory(folder);
               }
            }



            //create new file and write userlist to file
            WriteUserInfo(UserList);
        }
      
    }
}
