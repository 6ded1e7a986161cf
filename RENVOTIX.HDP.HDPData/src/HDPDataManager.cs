/*
 * Loads, caches and saves timestamped health readings for one user, one text file per year and
 * data type under the common application data folder. Callers set CurrentUser first; LoadData then
 * fills DataDict from the cache or from the year's file, and it parses the raw bytes through the
 * subclass's AddItems. DataDict is grouped by year and then by exact timestamp, and each DataDict
 * built by LoadData is stored in dataCache under the user id and year. AddData merges one new
 * reading into the loaded year. InternalSaveData writes each year's readings back as their
 * concatenated GetBytes output and drops that year from the cache, so the next load reads the file
 * again. Subclasses supply only the reading type to parse and the DataType that names the files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace RENVOTIX.HDP.HDPData
{
    public abstract class HdpDataManager
    {
        /// <summary>
        /// Holds the loaded dictionaries keyed by user id and year; LoadData and GetDataDict
        /// consult it before touching the disk.
        /// </summary>
        protected DataCache dataCache = new DataCache();
        private char LineSpliter = '\n';
        private char WordSpliter = '#';

        /// <summary>
        /// Shape is year, then timestamp in ascending order, then every reading with that exact
        /// timestamp; it is replaced on each LoadData, so it holds whatever the last loaded year
        /// produced.
        /// </summary>
        protected Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> DataDict = new Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>>();

        public HdpDataManager()
        {
        }

        /// <summary>
        /// Does nothing, and leaves DataDict unchanged, when no user is set.
        /// </summary>
        public void LoadData(int year)
        {
            if (CurrentUser == null)
            {
                return;
            }

            string id = CurrentUser.ID;

            if (this.dataCache.IsCacheAvailable(id, year))
            {
                SetValue(this.dataCache.GetData(id, year));
                return;
            }

            // Starts from a fresh empty dictionary, so the parsed file is not merged into the
            // previous year's readings.
            SetValue(null);

            string filePath = GetFilePath(id, year.ToString(), GetDataType());

            // With no file, DataDict stays empty and is cached as it is, so readings added to it
            // before the first save are still there on the next call for this year.
            if (File.Exists(filePath))
            {
                byte[] buffer = null;

                using (Stream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    buffer = new byte[stream.Length];
                    stream.Read(buffer, 0, buffer.Length);
                }

                // AddItems files each reading under its own timestamp's year, so a file holding
                // readings from another year adds that year as a key too.
                AddItems(buffer);
            }
            dataCache.AddData(id, year, GetValue());
        }

        

        /// <summary>
        /// Builds a new result with one entry per requested year, loading uncached years on demand;
        /// a year with nothing stored maps to an empty dictionary. A year listed twice makes
        /// Dictionary.Add throw ArgumentException.
        /// </summary>
        public Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> GetDataDict(IList<int> yearList)
        {
            Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> toRet = new Dictionary<int,SortedDictionary<DateTime,IList<HdpDataBase>>>();

            foreach (int key in yearList)
            {
                if (!this.dataCache.IsCacheAvailable(CurrentUser.ID, key))
                {
                    LoadData(key);
                }

                Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> dict = this.dataCache.GetData(CurrentUser.ID, key) as Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>>;
                if(dict != null && dict.ContainsKey(key))
                    toRet.Add(key, dict[key]);
                else
                    toRet.Add(key, new SortedDictionary<DateTime, IList<HdpDataBase>>());
            }
            return toRet;
        }

        /// <summary>
        /// Returns an empty dictionary when the year has no file.
        /// </summary>
        public Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> GetDataDict(int year)
        {
            if (!this.dataCache.IsCacheAvailable(CurrentUser.ID, year))
            {
                LoadData(year);
            }

            Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> dict = this.dataCache.GetData(CurrentUser.ID, year) as Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>>;
            
            return dict;
        }

        /// <summary>
        /// Anything that is not the expected dictionary type, null included, becomes a new empty
        /// dictionary, so DataDict is never left null.
        /// </summary>
        protected void SetValue(object dict)
        {
            this.DataDict = dict as Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>>;
            if (this.DataDict == null)
                this.DataDict = new Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> ();
        }

        protected object GetValue()
        {
            return this.DataDict;
        }

        protected abstract void AddItems(byte[] buffer);

        protected abstract DataType GetDataType();

        /// <summary>
        /// A null yearList saves every year in DataDict; otherwise only the listed years that
        /// DataDict holds are saved, and other listed years are skipped.
        /// </summary>
        protected void InternalSaveData(IList<int> yearList)
        {
            foreach (KeyValuePair<int, SortedDictionary<DateTime, IList<HdpDataBase>>> dictPair in this.DataDict)
            {
                if (yearList == null || yearList.Contains(dictPair.Key))
                {
                    string filePath = GetFilePath(CurrentUser.ID, dictPair.Key.ToString(), GetDataType());

                    // FileMode.Create empties an existing file, so the write below replaces the
                    // old contents and does not append to them.
                    FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write);

                    fs.Close();

                    using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Write))
                    {
                        // Readings go out in ascending timestamp order, each as its GetBytes
                        // output with nothing between them, which is the layout AddItems parses
                        // back.
                        foreach (KeyValuePair<DateTime, IList<HdpDataBase>> pair in dictPair.Value)
                        {
                            foreach (HdpDataBase data in pair.Value)
                            {
                                byte[] tmp = data.GetBytes();
                                stream.Write(tmp, 0, tmp.Length);
                            }
                        }
                    }

                    // Evicting the year makes the next LoadData rebuild it from the file just
                    // written.
                    this.dataCache.RemoveData(CurrentUser.ID, dictPair.Key);
                }
            }
        }

        /// <summary>
        /// Loading the reading's year first makes DataDict that year's dictionary. The reading is
        /// then serialized and parsed back through AddItems, so it is stored the same way as
        /// readings read from disk. It reaches the file only on a later save.
        /// </summary>
        public void AddData(DateTime dateTime, HdpDataBase hdpData)
        {
            LoadData(dateTime.Year);
            byte[] buffer = hdpData.GetBytes();
            AddItems(buffer);
        }

        public void EditData(UserInfo userInfo)
        {

        }

        public void RemoveData(UserInfo userInfo)
        {

        }

        /// <summary>
        /// Clears the whole cache for all users and years, then deletes every file in the given
        /// user's folder whose name contains this manager's DataType name; that user's ID can
        /// differ from CurrentUser.
        /// </summary>
        public void DeleteData(UserInfo userInfo)
        {
            this.dataCache.ClearCache();

            string ProgramDataDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string directoryPath = ProgramDataDirectory + "\\Pritebex\\HDP\\data\\" + userInfo.ID;

            if (!Directory.Exists(directoryPath))
            {
                return;
            }

            DataType dataType = GetDataType();
            string dataTypeString = dataType.ToString();

            string[] filePathList = Directory.GetFiles(directoryPath, "*" + dataTypeString + "*");

            foreach (string filePath in filePathList)
            {
                if (File.Exists(filePath))
                {
                    try 
                    {
                        File.Delete(filePath);
                    }
                    catch 
                    {
                        // If the delete throws, CreateNew is tried. It throws when the file still
                        // exists, and that sends control to a second delete. Any error from that
                        // is ignored.
                        try 
                        {
                            FileStream fs = new FileStream(filePath, FileMode.CreateNew, FileAccess.Write);

                            fs.Close();
                        }
                        catch 
                        {
                            try 
                            {
                                File.Delete(filePath);
                            }
                            catch 
                            {
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The year's file is removed before saving, so if DataDict has no entry for that year, the
        /// file is gone and nothing new is written.
        /// </summary>
        private void SaveList(string UserID, DateTime dateTime)
        {
            string filePath = GetFilePath(UserID, dateTime.Year.ToString(), GetDataType());

            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            InternalSaveData(new List<int>() { dateTime.Year }); 
        }

        public void SaveData(IList<int> yearList)
        {
            InternalSaveData(yearList);
        }

        public void SaveData()
        {
            InternalSaveData(null);
        }

        public UserInfo CurrentUser
        {
            get;
            set;
        }

        /// <summary>
        /// Creates the user's folder as a side effect but never the file itself.
        /// </summary>
        protected string GetFilePath(string id, string year, DataType dataType)
        {
            return GetFilePath(id, year, dataType, false);
        }

        protected string GetFilePath (string id, string year, DataType dataType, bool createFile)
        {
            string ProgramDataDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string directoryPath = ProgramDataDirectory + "\\Pritebex\\HDP\\data\\" + id;

            if (!Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }

            string tagetPath = ProgramDataDirectory + "\\Pritebex\\HDP\\data\\{0}\\{1}_{2}.txt";

            string targetFilePath = string.Format(tagetPath, id, year, dataType.ToString());


            // With createFile set, an empty file is made only when none exists, so existing data
            // is kept.
            if (createFile && !File.Exists(targetFilePath))
            {
                FileStream fs = new FileStream(targetFilePath, FileMode.CreateNew, FileAccess.Write);
                fs.Close();
            }

            return targetFilePath;
        }

        #region deprecated methods

        protected virtual void AddItemStr(string str)
        {
            throw new NotImplementedException("This method should not be called..");
        }
        #endregion
    }

    public class HdpHrDataManager : HdpDataManager
    {
        public HdpHrDataManager()
        {

        }

        /// <summary>
        /// Walks the buffer one heart-rate record at a time, advancing by the count ParseBytes
        /// returns. Each record is added to the list for its exact timestamp, creating the year or
        /// timestamp entry when missing, so readings sharing a timestamp are all kept in arrival
        /// order.
        /// </summary>
        protected override void AddItems(byte[] buffer)
        {
            int offset = 0;

            while (offset < buffer.Length)
            {
                HdpHeartRateData data = new HdpHeartRateData();

                offset += data.ParseBytes(buffer, offset);

                int year = data.dateTime.Year;
                DateTime dateTime = data.dateTime;

                if (this.DataDict.ContainsKey(year))
                {
                    if (this.DataDict[year].ContainsKey(dateTime))
                    {
                        this.DataDict[year][dateTime].Add(data);
                    }
                    else
                    {
                        this.DataDict[year].Add(dateTime, new List<HdpDataBase>() { data });
                    }
                }
                else
                {
                    this.DataDict.Add(year, new SortedDictionary<DateTime, IList<HdpDataBase>>() { { dateTime, new List<HdpDataBase>() { data } } });
                }
            }
        }

        protected override DataType GetDataType()
        {
            return DataType.HeartRate;
        }
    }

    public class HdpBwDataManager : HdpDataManager
    {
        public HdpBwDataManager()
        {
        }

        /// <summary>
        /// Same grouping as the heart-rate manager, but each record is parsed as a body-weight
        /// reading.
        /// </summary>
        protected override void AddItems(byte[] buffer)
        {
            int offset = 0;

            while (offset < buffer.Length)
            {
                HdpBodyWeightData data = new HdpBodyWeightData();

                offset += data.ParseBytes(buffer, offset);

                int year = data.dateTime.Year;
                DateTime dateTime = data.dateTime;

                if (this.DataDict.ContainsKey(year))
                {
                    if (this.DataDict[year].ContainsKey(dateTime))
                    {
                        this.DataDict[year][dateTime].Add(data);
                    }
                    else
                    {
                        this.DataDict[year].Add(dateTime, new List<HdpDataBase>() { data });
                    }
                }
                else
                {
                    this.DataDict.Add(year, new SortedDictionary<DateTime, IList<HdpDataBase>>() { { dateTime, new List<HdpDataBase>() { data } } });
                }
            }
        }

        /// <summary>
        /// Selects the file names ending in "_BodyWeight.txt" for this manager.
        /// </summary>
        protected override DataType GetDataType()
        {
            return DataType.BodyWeight;
        }
    }


    public class DataRange
    {
        public DateTime dateTime { get; set; }
        public double LowValue { get; set; }
        public double HighValue { get; set; }

        public double PulseValue { get; set; }
    }
}
