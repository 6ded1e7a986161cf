/*
 * Holds the UI settings: an integer unit code for each measurement, the last interface language
 * and a balloon-tip setting, with defaults set by the constructor. Load reads a UTF-16 text file
 * at Path, and Deserialize overwrites the defaults from its comma-separated fields. Save writes
 * the same fields back through Serialize. Only five values persist, in the fixed order language,
 * balloon tips, body weight unit, blood pressure unit and blood glucose unit, so Serialize and
 * Deserialize must change together. The static language table decides text flow direction and
 * which saved language codes are accepted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows;
using System.Globalization;

namespace RENVOTIX.HDP.HDPData
{
    public class ConfigManager
    {
        /// <summary>
        /// Full path of the settings file. Init sets it under the common application data folder,
        /// and Load and Save use whatever value it holds when they are called, so a caller can
        /// point it elsewhere after construction.
        /// </summary>
        public string Path;

        //Blood Pressure
        public int BloodPressureUnit { get; set; }

        //Pulse
        public int PulseUnit { get; set; }

        //Body Height
        public int BodyHeightUnit { get; set; }

        //Body Weight
        public int BodyWeightUnit { get; set; }

        //Age
        public int AgeUnit { get; set; }

        //Gender
        public int GenderUnit { get; set; }

        //BMI
        public int BMIUnit { get; set; }

        //BodyFatRate
        public int BodyFatRateUnit { get; set; }

        //BasalMetablism
        public int BasalMetabolismUnit { get; set; }

        //Visceral Fat Rate
        public int VisceralFatRateUnit { get; set; }

        //PA
        public int PAUnit { get; set; }

        //Skeletal Muscle Rate
        public int SkeletalMuscleRateUnit { get; set; }

        //Cardiofitness
        public int SpeedUnit { get; set; }
        /// <summary>
        /// From here on the cardio-fitness unit codes get no default in Init, so they stay 0 unless
        /// a caller sets them; none of them is written by Save.
        /// </summary>
        public int CadenceUnit { get; set; }
        public int InclineUnit { get; set; }
        public int HeartRateUnit { get; set; }
        public int PowerUnit { get; set; }
        public int ResistanceUnit { get; set; }

        public int BreathingRateUnit { get; set; }
        public int StrideLengthValueTypeUnit { get; set; }
        public int StrideLengthUnit { get; set; }
        public int MaxUserHeartRateUnit { get; set; }
        public int AltitudeGainUnit { get; set; }
        public int AltitudeLossUnit { get; set; }
        public int AltitudeUnit { get; set; }
        public int DistanceUnit { get; set; }
        public int DistanceStepUnit { get; set; }
        public int LatitudeUnit { get; set; }
        public int LongitudeUnit { get; set; }
        public int SlopeUnit { get; set; }
        public int EnergyExpendedUnit { get; set; }
        public int CaloriesIngestedUnit { get; set; }
        public int CarbohydradeIngestedUnit { get; set; }
        public int SusPhyActThresholdUnit { get; set; }
        public int ActivyIntensityUnit { get; set; }
        public int ValidStepsUnit { get; set; }
        public int FatBurningUnit { get; set; }
        public int AscentTimeDistanceUnit { get; set; }
        public int AscentTimeDistanceAscentTimeUnit { get; set; }

        //Body Temperature
        public int BodyTemperatureUnit { get; set; }
        /// <summary>
        /// Gets no default in Init and is not written by Save.
        /// </summary>
        public int BodyTemperatureTypeUnit { get; set; }

        //Blood Glucose
        public int BloodGlucoseUnit { get; set; }


        /// <summary>
        /// Language codes the settings accept, keyed in lower case. The value is true for
        /// left-to-right and false for right-to-left; Deserialize checks saved codes against the
        /// keys, and GetFlowDirection reads the values.
        /// </summary>
        private static Dictionary<string, bool> langDict = new Dictionary<string, bool>
        {
            [ "en-us"] = true,
            ["zh-cn"] = true,
            ["ar-eg"] = false
        };


        /// <summary>
        /// Returns RightToLeft only for a listed code whose entry is false, matched after ToLower,
        /// so "AR-EG" gives RightToLeft while "en-us" or an unlisted "fr-fr" give LeftToRight.
        /// langCode must not be null, since ToLower is called on it.
        /// </summary>
        public static FlowDirection GetFlowDirection(string langCode)
        {
            if ( langDict.ContainsKey(langCode.ToLower()) && !langDict[langCode.ToLower()])
            {
                return FlowDirection.RightToLeft;
            }
            else
            {
                return FlowDirection.LeftToRight;
            }
        }

        /// <summary>
        /// Saved as the first field and checked against langDict only when read back by
        /// Deserialize.
        /// </summary>
        public string LastLanguage
        {
            get;
            set;
        }

	    /// <summary>
	    /// Saved as the second field. It defaults to 1 and keeps its current value if the saved
	    /// field is not an integer.
	    /// </summary>
	    public int ShowBallonTips
	    {
		    get;
		    set;
	    }

        /// <summary>
        /// Init runs first so Path and the settings have values even if Load is never called or
        /// finds an empty file.
        /// </summary>
        public ConfigManager()
        {
            Init();
        }

        /// <summary>
        /// When the file exists, its whole content is decoded as UTF-16 (Encoding.Unicode) and
        /// applied. Otherwise the folder and an empty file are created, and the defaults stay
        /// untouched. An empty file decodes to an empty string, which Deserialize ignores.
        /// </summary>
        public void Load()
        {
            if (File.Exists(Path))
            {
                byte[] buffer;
                using (Stream s = new FileStream(Path, FileMode.Open, FileAccess.Read))
                {
                    buffer = new byte[s.Length];
                    s.Read(buffer, 0, buffer.Length);
                }
                if (buffer != null)
                {
                    string content = System.Text.Encoding.Unicode.GetString(buffer);
                    Deserialize(content);
                }
            }
            else
            {
                // Drops the last 10 characters of Path; with the default path this removes
                // "hdp_ui.ini" and leaves the data folder, so it relies on the file name being
                // that long.
                string folder = Path.Substring(0, Path.Length - 10);
                Directory.CreateDirectory(folder);


                // CreateNew only creates the empty file and throws if a file with that name
                // appeared in the meantime.
                using( new FileStream(Path, FileMode.CreateNew, FileAccess.Write))
                {
                }
            }
            
        }

        /// <summary>
        /// Writes the serialized settings as UTF-16, truncating an existing file or creating a new
        /// one. Unlike Load, it does not create the folder, so a missing folder makes the
        /// FileStream constructor throw.
        /// </summary>
        public void Save()
        {
            string content = Serialize();
            byte[] buffer = Encoding.Unicode.GetBytes(content);
            if (File.Exists(Path))
            {
                using(Stream s = new FileStream(Path, FileMode.Truncate, FileAccess.Write))
                {
                    s.Write(buffer, 0, buffer.Length);
                }    
            }
            else
            {
                using(Stream s = new FileStream(Path,FileMode.CreateNew, FileAccess.Write))
                {
                    s.Write(buffer, 0, buffer.Length);
                }
            }
        }

        private string Serialize()
        {
            // Produces a line such as "en-us,1,<weight code>,<pressure code>,<glucose code>", in
            // the order Deserialize reads them.
            return LastLanguage + ","+ ShowBallonTips +","+ BodyWeightUnit + ","+BloodPressureUnit +","+BloodGlucoseUnit;
        }

        /// <summary>
        /// Fields are applied by position and only when present, so a shorter saved line keeps the
        /// defaults for its missing tail fields. A field that fails int.Parse is skipped, and that
        /// property keeps its current value.
        /// </summary>
        private void Deserialize(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return;
            }

            string[] arr = str.Split(',');
            if (arr.Length > 0)
            {
                // The key lookup is case-sensitive, so a saved "EN-US", or any unlisted code, is
                // replaced with "en-us".
                if (langDict.ContainsKey(arr[0]))
                {
                 	LastLanguage = arr[0];
                }
                else
                {
                    LastLanguage = "en-us";
                }
            }

            if (arr.Length > 1)
            {
                string showBallonStr = arr[1];
                try
                {
                    ShowBallonTips = int.Parse(showBallonStr);
                }
                catch (System.Exception)
                {
                }
            }
            if (arr.Length > 2)
            {
                string weightStr = arr[2];
                try
                {
                    BodyWeightUnit = int.Parse(weightStr);
                }
                catch (System.Exception)
                {
                }
            }

            if (arr.Length > 3)
            {
                string bloodPresStr = arr[3];
                try
                {
                    BloodPressureUnit = int.Parse(bloodPresStr);
                }
                catch (System.Exception)
                {
                }
            }

            if (arr.Length > 4)
            {
                string bloodGlucosStr = arr[4];
                try
                {
                    BloodGlucoseUnit = int.Parse(bloodGlucosStr);
                }
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// Sets the defaults that a later Load may overwrite; properties not assigned here stay 0.
        /// </summary>
        private void Init()
        {
            Path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData)
            + "\\Pritebex\\HDP\\data\\hdp_ui.ini";

            ShowBallonTips = 1;

            // The default is the installed UI culture name in lower case, which need not be a
            // langDict key.
            LastLanguage = System.Globalization.CultureInfo.InstalledUICulture.Name.ToLower();
            BloodPressureUnit = Convert.ToInt32(NativeAdapter.UnitType.mmHg);
            PulseUnit = Convert.ToInt32(NativeAdapter.UnitType.bpm);
            BodyHeightUnit = Convert.ToInt32(NativeAdapter.UnitType.m);
            BodyWeightUnit = Convert.ToInt32(NativeAdapter.UnitType.kg);
            AgeUnit = Convert.ToInt32(NativeAdapter.UnitType.year);
            GenderUnit = Convert.ToInt32(NativeAdapter.UnitType.year);
            BMIUnit = Convert.ToInt32(NativeAdapter.UnitType.year);
            BodyFatRateUnit = Convert.ToInt32(NativeAdapter.UnitType.percent);
            BasalMetabolismUnit = Convert.ToInt32(NativeAdapter.UnitType.kJ);
            VisceralFatRateUnit = Convert.ToInt32(NativeAdapter.UnitType.percent);
            PAUnit = Convert.ToInt32(NativeAdapter.UnitType.year);
            SkeletalMuscleRateUnit = Convert.ToInt32(NativeAdapter.UnitType.percent);
            DistanceStepUnit = Convert.ToInt32(NativeAdapter.UnitType.step);
            BloodGlucoseUnit = Convert.ToInt32(NativeAdapter.UnitType.mmolpL);
        }

        private static string GetUnitText(int unitCode)
        {
            return "kg";
        }
    }
}
