/*
 * Each kind of reading goes from a data block through conversion, a data manager's save and a
 * fresh manager's reload to the per-slot ranges a graph gets. The rest checks what those steps
 * rest on: record bytes, settings files, user lines, unit conversion, the year cache and graph
 * periods. Users come from NewUser, which records them for Dispose. HdpUtility.configManager is
 * static and shared by every test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NativeAdapter;
using RENVOTIX.HDP.HDPData;
using Xunit;

namespace RENVOTIX.HDP.Tests
{
    /// <summary>
    /// The data jobs as MainWindow's handlers chain them (block, conversion, manager, display), then
    /// the rules they rest on. Each test keeps its readings under users of its own and removes them.
    /// </summary>
    public class HdpDataTests : IDisposable
    {
        /// <summary>
        /// The folder the data managers write to, with one subfolder per user ID holding files
        /// named by year and kind, such as "2024_BloodPressure.txt".
        /// </summary>
        static readonly string DataRoot = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Pritebex", "HDP", "data");
        /// <summary>
        /// Every user made by NewUser, so Dispose can find its folder.
        /// </summary>
        readonly List<UserInfo> users = new List<UserInfo>();

        public HdpDataTests()
        {
            // xUnit makes a new instance for each test, so every test starts from a fresh
            // ConfigManager; without this, a unit one test sets, such as the glucose unit, would
            // carry into the next through the static field.
            HdpUtility.configManager = new ConfigManager();
        }

        public void Dispose()
        {
            // Only folders that exist are deleted, since a user whose data was never saved has
            // none and Directory.Delete would throw on a missing path. The delete is recursive
            // because each folder holds one file per year and kind.
            foreach (UserInfo user in users.Where(u => Directory.Exists(Path.Combine(DataRoot, u.ID))))
            {
                Directory.Delete(Path.Combine(DataRoot, user.ID), true);
            }
        }

        UserInfo NewUser()
        {
            // The "test-" prefix and a GUID with no dashes give an ID that no other test or real
            // user shares, so runs don't read each other's files.
            UserInfo user = new UserInfo { ID = "test-" + Guid.NewGuid().ToString("N") };
            users.Add(user);
            return user;
        }

        static Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> Reload<T>(UserInfo user, DateTime t) where T : HdpDataManager, new()
        {
            // A new manager holds nothing in memory, so what comes back was read from the files
            // SaveData wrote. Asking for the years before and after t lets one call cover weeks
            // that cross New Year; the result is keyed by year, then by reading time.
            return new T { CurrentUser = user }.GetDataDict(new List<int> { t.Year - 1, t.Year, t.Year + 1 });
        }

        static NetItem Item(double value, UnitType unit, DateTime t)
        {
            // One measured value with its unit code and its time in the form Blocks.Bcd gives it.
            return new NetItem { value = value, UnitCode = (int)unit, absTime = Blocks.Bcd(t) };
        }

        [Fact]
        public void BloodPressureSentInTwoRecordsIsStoredAsOneReadingAndShownInItsWeekdaySlot()
        {
            // The pressure and the pulse arrive as two records with the same time; each becomes a
            // partial reading, and MergeToBloodPressureData joins them before the manager stores
            // one reading under that time.
            UserInfo user = NewUser();
            DateTime t = new DateTime(2024, 3, 6, 8, 30, 0);
            NetBloodPressureRecord pressure = new NetBloodPressureRecord
            {
                ValidFlag = new NetBPValidFlag { bloodPressure = true },
                systolicVal = 120, diastolicVal = 80, meanVal = 93, compNumUnitCode = (int)UnitType.mmHg, compNumAbsTime = Blocks.Bcd(t),
            };
            NetBloodPressureRecord pulse = new NetBloodPressureRecord
            {
                ValidFlag = new NetBPValidFlag { pulseRate = true },
                pulseRate = 70, pulseNumUnitCode = (int)UnitType.bpm, pulseNumAbsTime = Blocks.Bcd(t),
            };
            // Blocks.Read packs both records into a block under the blood-pressure update code, in
            // the form an upload would hand them over.
            Phd_UI_I_EX data = Blocks.Read(HdpConsts.HDP_UPDATE_BP_DATA, new NetEntries<NetBloodPressureRecord> { pressure, pulse });

            Assert.Equal(2, data.BloodPressure.entryCount);
            HdpBloodPressureData reading = HdpUtility.ToBloodPressureData(data.BloodPressure[0]);
            // A reading holding only the pressure part is not full; merging in the pulse part
            // makes it full and brings the bpm unit with it.
            Assert.False(reading.IsFullData());
            reading = HdpUtility.MergeToBloodPressureData(reading, HdpUtility.ToBloodPressureData(data.BloodPressure[1]));
            Assert.True(reading.IsFullData());
            Assert.Equal((int)UnitType.bpm, reading.PulseValueUnit);
            HdpBpDataManager manager = new HdpBpDataManager { CurrentUser = user };
            manager.AddData(reading.dateTime, reading);
            // Only t's year is saved, the one year file the reading belongs to.
            manager.SaveData(new List<int> { t.Year });

            // Shown in kPa: 120 mmHg × 0.13332 = 16.00 and 80 mmHg gives 10.67. "HighValue" and
            // "LowValue" are the property names read from each reading, here filled from the
            // systolic and diastolic values. Weekly slots are keyed by DayOfWeek, and t is a
            // Wednesday.
            Dictionary<int, IList<DataRange>> week = HdpUtility.GetDisplayData(Reload<HdpBpDataManager>(user, t), t, GraphType.WeeklyGraph, "HighValue", "LowValue", UnitType.UNIT_KPA);
            DataRange shown = Assert.Single(week[(int)DayOfWeek.Wednesday]);
            Assert.Equal(16.0, shown.HighValue, 2);
            Assert.Equal(10.67, shown.LowValue, 2);
            Assert.Equal(t, shown.dateTime);
            // GetDisplayData also leaves the readings behind each slot in HdpUtility.LastHdpData,
            // with parts a DataRange does not carry, such as the pulse.
            Assert.Equal(70, ((HdpBloodPressureData)HdpUtility.LastHdpData[(int)DayOfWeek.Wednesday][0]).PulseValue);
        }

        [Fact]
        public void AReadingMergedFromPulseThenPressureThenStatusKeepsEachPartsUnitAndFlags()
        {
            // The same parts come in another order: pulse, then pressure, then the measurement
            // status with BodyMoved set. A later part must not overwrite an earlier part's unit,
            // so the pressure stays in mmHg and the pulse in bpm.
            DateTime t = new DateTime(2024, 3, 6, 8, 30, 0);
            NetBloodPressureRecord pulse = new NetBloodPressureRecord { ValidFlag = new NetBPValidFlag { pulseRate = true }, pulseRate = 70, pulseNumUnitCode = (int)UnitType.bpm, pulseNumAbsTime = Blocks.Bcd(t) };
            NetBloodPressureRecord pressure = new NetBloodPressureRecord { ValidFlag = new NetBPValidFlag { bloodPressure = true }, systolicVal = 120, diastolicVal = 80, meanVal = 93, compNumUnitCode = (int)UnitType.mmHg, compNumAbsTime = Blocks.Bcd(t) };
            NetBloodPressureRecord status = new NetBloodPressureRecord { ValidFlag = new NetBPValidFlag { measureStatus = true }, measureStatus = 1, measureAbsTime = Blocks.Bcd(t), BodyMoved = true };

            HdpBloodPressureData reading = HdpUtility.MergeToBloodPressureData(HdpUtility.ToBloodPressureData(pulse), HdpUtility.ToBloodPressureData(pressure));
            reading = HdpUtility.MergeToBloodPressureData(reading, HdpUtility.ToBloodPressureData(status));

            Assert.Equal(new[] { (int)UnitType.mmHg, (int)UnitType.bpm }, new[] { reading.BloodPressureUnit, reading.PulseValueUnit });
            Assert.Equal(93, reading.MeanValue);
            Assert.True(reading.BodyMoved());
        }

        [Fact]
        public void BodyWeightIsStoredAndShownMonthlyInPounds()
        {
            UserInfo user = NewUser();
            // t is the 29th of a leap-year February, so the monthly graph has 29 slots and the
            // reading lands in slot 28, slots being numbered by day from zero.
            DateTime t = new DateTime(2024, 2, 29, 7, 0, 0);
            NetBWRecord record = new NetBWRecord
            {
                ValidFlag = new NetBWValidFlag { weight = true },
                BwWeight = new NetBWItem { value = 70, UnitCode = (int)UnitType.kg, AbsTime = Blocks.Bcd(t) },
            };
            Phd_UI_I_EX data = Blocks.Read(HdpConsts.HDP_UPDATE_BW_DATA, new NetEntries<NetBWRecord> { record });

            HdpBodyWeightData weight = HdpUtility.ToBodyWeightData(data.BodyWeight[0]);
            // The storage time comes from the weight item's own absolute time.
            DateTime dt = HdpUtility.ToDateTime(data.BodyWeight[0].BwWeight.AbsTime);
            HdpBwDataManager manager = new HdpBwDataManager { CurrentUser = user };
            manager.AddData(dt, weight);
            manager.SaveData(new List<int> { dt.Year });

            Dictionary<int, IList<DataRange>> month = HdpUtility.GetDisplayData(Reload<HdpBwDataManager>(user, t), t, GraphType.MonthlyGraph, "Weight", string.Empty, UnitType.UNIT_POUND);
            Assert.Equal(29, month.Count);
            // 70 kg × 2.20462 = 154.32 lb.
            Assert.Equal(154.32, Assert.Single(month[28]).HighValue, 2);
        }

        [Fact]
        public void ReadingsAddedToAYearWithNoFileAreAllKeptUntilTheSave()
        {
            UserInfo user = NewUser();
            DateTime first = new DateTime(2024, 4, 1, 7, 0, 0), second = new DateTime(2024, 4, 2, 7, 0, 0);
            HdpBwDataManager manager = new HdpBwDataManager { CurrentUser = user };
            manager.AddData(first, new HdpBodyWeightData { dateTime = first, Weight = 70, WeightUnit = (int)UnitType.kg });
            // Loading another year between the two adds must not drop the reading already added
            // for 2024, whose file does not exist yet; both are written by the one save.
            manager.LoadData(2023);
            manager.AddData(second, new HdpBodyWeightData { dateTime = second, Weight = 71, WeightUnit = (int)UnitType.kg });
            manager.SaveData(new List<int> { 2024 });

            // The keys come back in time order, as the year's SortedDictionary keeps them.
            Assert.Equal(new[] { first, second }, Reload<HdpBwDataManager>(user, first)[2024].Keys);
        }

        [Fact]
        public void ARecordWithANullStringOrASessionPropertyKeepsItsValuesInBytes()
        {
            // A null ProgramId is written so that it reads back as an empty string, and
            // DistanceStep comes back as the double 1200.0; the values are compared as objects, so
            // their types must match too.
            HdpCFData data = new HdpCFData { dateTime = new DateTime(2024, 5, 14), ProgramId = null, DistanceStep = 1200 };
            HdpCFData read = new HdpCFData();
            read.ParseBytes(data.GetBytes());
            Assert.Equal(new object[] { "", 1200.0 }, new object[] { read.ProgramId, read.DistanceStep });

            // SessionDataToBytes writes a four-byte count followed by each session's own bytes, so
            // one session gives 4 + session.Length bytes with 1 in the first four.
            byte[] session = new HdpSessionData().GetBytes();
            byte[] sessions = HdpDataBase.SessionDataToBytes(new List<object> { new HdpSessionData() });
            Assert.Equal(4 + session.Length, sessions.Length);
            Assert.Equal(1, BitConverter.ToInt32(sessions, 0));
        }

        [Fact]
        public void APedometerUploadKeepsItsSessionsThroughTheFileAndShowsItsSteps()
        {
            UserInfo user = NewUser();
            DateTime t = new DateTime(2024, 5, 14, 18, 0, 0);
            // Builds one session or sub-session part from its step count, time and program name,
            // the name as ASCII bytes; GroupSteps gets empty arrays rather than null.
            Func<DateTime, double, string, NetSubSessionData> part = (time, steps, program) => new NetSubSessionData
            {
                handle = 1, activity = 2, absTime = Blocks.Bcd(time), duration = 30,
                CFData = new NetCFData
                {
                    validFlags = new NetCFValidFlag { DistStep = true, ProgramId = true },
                    DistanceStep = Item(steps, UnitType.step, time),
                    ProgramIdentifier = new NetProgramIdentifier { programName = System.Text.Encoding.ASCII.GetBytes(program), absTime = Blocks.Bcd(time) },
                    GroupSteps = new NetGroupSteps { absTime = new byte[0], valueArray = new double[0] },
                },
            };
            // One session of 5000 steps named WALK at t, with two sub-sessions ten and twenty
            // minutes later.
            NetCardioFitnessEx upload = new NetCardioFitnessEx
            {
                personId = 3,
                Sessions = new List<NetSessionData>
                {
                    new NetSessionData { Value = part(t, 5000, "WALK"), SubSessions = new List<NetSubSessionData> { part(t.AddMinutes(10), 1200, "WARM UP"), part(t.AddMinutes(20), 3800, "RUN") } },
                },
            };
            Phd_UI_I_EX data = Blocks.Read(HdpConsts.HDP_UPDATE_CF_DATA, upload);

            HdpCardioFitnessEx fitness = HdpUtility.ToHdpCardioFitnessEx(data.CardioFitness);
            HdpPmDataManager manager = new HdpPmDataManager { CurrentUser = user };
            // The whole upload is stored as one reading under the session's time t.
            manager.AddData(fitness.dateTime, fitness);
            manager.SaveData(new List<int> { fitness.dateTime.Year });

            Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> stored = Reload<HdpPmDataManager>(user, t);
            // After the reload, the person ID, the session's program name decoded from its bytes
            // and each sub-session's steps in order must all survive.
            HdpCardioFitnessEx reloaded = (HdpCardioFitnessEx)stored[t.Year][t].Single();
            Assert.Equal(3, reloaded.personId);
            Assert.Equal("WALK", reloaded.sdataList[0].sessionData.data.ProgramId);
            Assert.Equal(new[] { 1200.0, 3800.0 }, reloaded.sdataList[0].subSessionDataList.Select(sub => sub.data.DistanceStep));
            // Steps are shown in the unit the settings hold, and Tuesday's slot, t's weekday, gets
            // the session's 5000 steps.
            Dictionary<int, IList<DataRange>> week = HdpUtility.GetDisplayData(stored, t, GraphType.WeeklyGraph, "DistanceStep", string.Empty, (UnitType)HdpUtility.configManager.ValidStepsUnit);
            Assert.Equal(5000, Assert.Single(week[(int)DayOfWeek.Tuesday]).HighValue);
        }

        [Fact]
        public void ATemporaryTemperatureIsNotStoredButAFinalOneIs()
        {
            UserInfo user = NewUser();
            DateTime t = new DateTime(2024, 11, 2, 21, 15, 0);
            // Two records: a temporary one a minute before t and a final one at t, each holding
            // one 36.6 °C reading.
            Func<bool, DateTime, NetTMRecord> record = (temporary, time) => new NetTMRecord
            {
                IsTemporaryData = temporary,
                DataList = new List<NetTMItem> { new NetTMItem { TempData = Item(36.6, UnitType.UNIT_CENTIGRADE, time), TempType = 1 } },
            };
            Phd_UI_I_EX data = Blocks.Read(HdpConsts.HDP_UPDATE_TM_DATA, new NetEntries<NetTMRecord> { record(true, t.AddMinutes(-1)), record(false, t) });

            HdpTmDataManager manager = new HdpTmDataManager { CurrentUser = user };
            // Only records whose IsTemporaryData is false are converted and saved, so the file
            // gets the reading at t and not the one from a minute earlier.
            foreach (NetTMRecord stable in data.Thermometer.Where(r => !r.IsTemporaryData))
            {
                foreach (HdpThermometerData temperature in HdpUtility.ToThermometerData(stable))
                {
                    manager.AddData(temperature.dateTime, temperature);
                    manager.SaveData(new List<int> { temperature.dateTime.Year });
                }
            }

            Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> all = Reload<HdpTmDataManager>(user, t);
            // After the reload, t's year holds exactly one time, and that time is t.
            Assert.Equal(t, Assert.Single(all[t.Year]).Key);
            // With no target unit passed, the stored 36.6 appears unchanged in Saturday's slot, t
            // being a Saturday.
            Dictionary<int, IList<DataRange>> week = HdpUtility.GetDisplayData(all, t, GraphType.WeeklyGraph, "Temperature", string.Empty);
            Assert.Equal(36.6, Assert.Single(week[(int)DayOfWeek.Saturday]).HighValue);
        }

        [Fact]
        public void GlucoseIsStoredUnderItsOwnTimeAndNormalizedToMgPerDl()
        {
            UserInfo user = NewUser();
            DateTime t = new DateTime(2024, 7, 1, 12, 0, 0);
            // The health-context part carries its own time; the reading must be filed under the
            // glucose value's time t.
            NetGMRecord record = new NetGMRecord
            {
                ValidFlag = new NetGMValidFlag { BldGlucose = true, CtxtHealth = true },
                BloodGlucose = Item(5.5, UnitType.mmolpL, t),
                ContextHealthValue = 1,
                ContextHealthAbsTime = Blocks.Bcd(t),
            };
            Phd_UI_I_EX data = Blocks.Read(HdpConsts.HDP_UPDATE_GM_DATA, new NetEntries<NetGMRecord> { record });

            HdpGlucoseMeterData glucose = HdpUtility.ToGlucoseData(data.GlucoseMeter[0]);
            DateTime dt = glucose.dateTime;
            HdpGmDataManager manager = new HdpGmDataManager { CurrentUser = user };
            manager.AddData(dt, glucose);
            manager.SaveData(new List<int> { dt.Year });

            KeyValuePair<DateTime, IList<HdpDataBase>> stored = Assert.Single(Reload<HdpGmDataManager>(user, t)[t.Year]);
            Assert.Equal(t, stored.Key);
            // NormalizeUnit converts to the unit the settings hold: 5.5 mmol/L × 18 = 99 mg/dL,
            // and the unit field changes along with the value.
            HdpUtility.configManager.BloodGlucoseUnit = (int)UnitType.UNIT_MGPERDL;
            HdpGlucoseMeterData shown = HdpUtility.NormalizeUnit((HdpGlucoseMeterData)stored.Value.Single());
            Assert.Equal(99, shown.BloodGlucose, 6);
            Assert.Equal((int)UnitType.UNIT_MGPERDL, shown.BloodGlucoseUnit);
        }

        [Fact]
        public void AHeartRateRecordBecomesAReading()
        {
            // energyExpended 150.99996 must become 151, so the value is rounded rather than cut
            // off to 150; the ushort intervals come back as ints with the millisecond unit.
            NetHeartRateRecord record = new NetHeartRateRecord { heartRateValue = 72, energyExpended = 150.99996, sensorLocation = 2, contactStatus = 1, intervalList = new List<ushort> { 830, 815 } };
            Phd_UI_I_EX data = Blocks.Read(HdpConsts.HDP_UPDATE_HEART_RATE, new NetEntries<NetHeartRateRecord> { record });

            HdpHeartRateData rate = HdpUtility.ToHeartRateData(data.HeartRate[0]);

            Assert.Equal(new[] { 72, 151, 2, 1 }, new[] { rate.HeartRate, rate.EnergyExpended, rate.SensorLocation, rate.ContactStatus });
            Assert.Equal(new List<int> { 830, 815 }, rate.IntervalList);
            Assert.Equal((int)UnitType.Time_Millisecond, rate.IntervalUnit);
        }

        [Fact]
        public void SettingsSavedAreLoadedByAnotherInstance()
        {
            string path = Path.GetTempFileName();
            ConfigManager saved = new ConfigManager { Path = path, LastLanguage = "ar-eg", ShowBallonTips = 0, BodyWeightUnit = (int)UnitType.UNIT_POUND, BloodPressureUnit = (int)UnitType.UNIT_KPA, BloodGlucoseUnit = (int)UnitType.UNIT_MGPERDL };
            // Save writes to Path; a second instance given the same Path must see every saved
            // value after Load, the units as the integer codes they were saved with.
            saved.Save();

            ConfigManager loaded = new ConfigManager { Path = path };
            loaded.Load();
            // The file is deleted before the asserts so that a failing assert does not leave it in
            // the temp folder.
            File.Delete(path);

            Assert.Equal("ar-eg", loaded.LastLanguage);
            Assert.Equal(new[] { 0, 1760, 3843, 2130 }, new[] { loaded.ShowBallonTips, loaded.BodyWeightUnit, loaded.BloodPressureUnit, loaded.BloodGlucoseUnit });
        }

        [Fact]
        public void AnUnknownSavedLanguageLoadsAsEnglish()
        {
            string path = Path.GetTempFileName();
            // A language code that Load does not know is not kept; it falls back to en-us.
            new ConfigManager { Path = path, LastLanguage = "xx-yy" }.Save();

            ConfigManager loaded = new ConfigManager { Path = path };
            loaded.Load();
            File.Delete(path);

            Assert.Equal("en-us", loaded.LastLanguage);
        }

        [Fact]
        public void ClearingAKindOfDataRemovesOnlyThatKindOfThatUser()
        {
            UserInfo user = NewUser();
            UserInfo other = NewUser();
            DateTime t = new DateTime(2024, 1, 10, 9, 0, 0);
            HdpBloodPressureData pressure = new HdpBloodPressureData { dateTime = t, HighValue = 120, LowValue = 80, PulseValue = 60, BloodPressureUnit = (int)UnitType.mmHg };
            // Both users get the same blood-pressure reading, and only the first also gets a
            // body-weight reading.
            foreach (UserInfo u in users)
            {
                HdpBpDataManager bp = new HdpBpDataManager { CurrentUser = u };
                bp.AddData(t, pressure);
                bp.SaveData();
            }
            HdpBwDataManager bw = new HdpBwDataManager { CurrentUser = user };
            bw.AddData(t, new HdpBodyWeightData { dateTime = t, Weight = 70, WeightUnit = (int)UnitType.kg });
            bw.SaveData();

            // DeleteData on a blood-pressure manager must remove only that kind's file for the
            // given user, leaving the user's body-weight file and the other user's blood-pressure
            // file.
            new HdpBpDataManager { CurrentUser = user }.DeleteData(user);

            Assert.Equal(new[] { "2024_BodyWeight.txt" }, Directory.GetFiles(Path.Combine(DataRoot, user.ID)).Select(Path.GetFileName));
            Assert.Equal(new[] { "2024_BloodPressure.txt" }, Directory.GetFiles(Path.Combine(DataRoot, other.ID)).Select(Path.GetFileName));
        }

        [Fact]
        public void AUserReadsBackFromItsLine()
        {
            UserInfo user = new UserInfo { ID = "id1", Name = "Ann", Memo1 = "born 1980", Memo2 = "" };
            // The second user puts "#" in its name and a memo and the literal text "%23" in the
            // other memo; every field, including the first user's empty Memo2, must read back
            // unchanged.
            UserInfo marked = new UserInfo { ID = "id2", Name = "Ann #2", Memo1 = "100%23 fit", Memo2 = "#" };

            UserInfo read = new UserInfo();
            read.FromString(user.ToString());
            UserInfo readMarked = new UserInfo();
            readMarked.FromString(marked.ToString());

            Assert.Equal(new[] { "id1", "Ann", "born 1980", "" }, new[] { read.ID, read.Name, read.Memo1, read.Memo2 });
            Assert.Equal(new[] { "id2", "Ann #2", "100%23 fit", "#" }, new[] { readMarked.ID, readMarked.Name, readMarked.Memo1, readMarked.Memo2 });
        }

        [Theory]
        [InlineData(2, UnitType.UNIT_METRE, UnitType.UNIT_INCH, 78.7402)]
        [InlineData(70, UnitType.UNIT_KG, UnitType.UNIT_POUND, 154.3236)]
        [InlineData(16, UnitType.UNIT_KPA, UnitType.UNIT_MMHG, 120.0102)]
        [InlineData(99, UnitType.UNIT_MGPERDL, UnitType.UNIT_MMOLPERL, 5.5)]
        [InlineData(1, UnitType.UNIT_YEAR, UnitType.UNIT_SEC, 31536000)]
        [InlineData(2, UnitType.UNIT_KCAL, UnitType.UNIT_KJ, 8.371)]
        [InlineData(98.6, UnitType.UNIT_FAHRENHEIT, UnitType.UNIT_CENTIGRADE, 37)]
        [InlineData(1, UnitType.UNIT_MPH, UnitType.UNIT_MPS, 100)]
        [InlineData(100, UnitType.UNIT_FPS, UnitType.UNIT_MPH, 30.48)]
        [InlineData(50, UnitType.UNIT_PERCENTAGE, UnitType.UNIT_NONE, 50)]
        public void EachFamilyConvertsThroughItsBaseUnit(double value, UnitType from, UnitType to, double expected)
        {
            // Worked cases: 2 m ÷ 0.0254 = 78.7402 in, 70 kg gives 154.3236 lb, and (98.6 − 32) ×
            // 5 / 9 = 37 °C. Converting the result back must return the starting value to three
            // decimals.
            Assert.Equal(expected, UnitConvert.DataConvert(value, from, to), 4);
            Assert.Equal(value, UnitConvert.DataConvert(UnitConvert.DataConvert(value, from, to), to, from), 3);
        }

        [Fact]
        public void ConversionsBetweenFamiliesOrFromUnknownCodesAreRefused()
        {
            // Across families, the UnitType overload returns the value unchanged, while the int
            // overload returns 0, as it also does for an unknown code such as int.MinValue;
            // ToTargetUnitValue throws InvalidCastException for the unknown code 9999.
            Assert.Equal(70, UnitConvert.DataConvert(70, UnitType.UNIT_KG, UnitType.UNIT_MMHG));
            Assert.Equal(0, UnitConvert.DataConvert(70, (int)UnitType.UNIT_KG, (int)UnitType.UNIT_MMHG));
            Assert.Equal(0, UnitConvert.DataConvert(70, int.MinValue, (int)UnitType.UNIT_KG));
            Assert.Throws<InvalidCastException>(() => UnitConvert.ToTargetUnitValue(1, 9999));
        }

        [Fact]
        public void TheCacheEvictsTheLeastRecentlyUsedYear()
        {
            DataCache cache = new DataCache();
            for (int year = 2001; year <= 2010; year++)
            {
                // Each year's data is the year itself, so a value GetData returns shows which
                // entry it came from.
                cache.AddData("u", year, year);
            }
            // Reading 2001 makes it the most recently used, which leaves 2002 as the least
            // recently used.
            cache.GetData("u", 2001);

            // With ten years held, adding an eleventh evicts 2002 and keeps 2001 and 2011.
            cache.AddData("u", 2011, 2011);

            Assert.False(cache.IsCacheAvailable("u", 2002));
            Assert.Equal(2001, cache.GetData("u", 2001));
            Assert.Equal(2011, cache.GetData("u", 2011));
        }

        [Theory]
        [InlineData("2025-01-01", GraphType.WeeklyGraph, "2024-12-29", "2025-01-04", 7)]
        [InlineData("2024-02-10", GraphType.MonthlyGraph, "2024-02-01", "2024-02-29", 29)]
        [InlineData("2024-06-15", GraphType.YearlyGraph, "2024-01-01", "2024-12-31", 12)]
        public void EachGraphCoversItsWholePeriod(string day, GraphType graph, string start, string end, int slots)
        {
            // Weekly periods run from Sunday to Saturday, so a week holding New Year spans two
            // years; monthly has one slot per day, and yearly one per month. EndDate is the last
            // second of the final day, and YearList holds each year from the start to the end.
            DisplayInfo info = HdpUtility.GetDisplayInfo(DateTime.Parse(day), graph);

            Assert.Equal(DateTime.Parse(start), info.StartDate);
            Assert.Equal(DateTime.Parse(end).AddDays(1).AddSeconds(-1), info.EndDate);
            Assert.Equal(slots, info.DayCount);
            Assert.Equal(Enumerable.Range(info.StartDate.Year, info.EndDate.Year - info.StartDate.Year + 1), info.YearList);
        }

        [Fact]
        public void AWeekAcrossNewYearTakesEachYearsReadingsIntoTheirWeekdays()
        {
            // Each reading's HighValue is its day of the month, so a slot's sum shows which day
            // landed in it.
            Func<DateTime, HdpDataBase> reading = t => new HdpBloodPressureData { dateTime = t, HighValue = t.Day, BloodPressureUnit = (int)UnitType.mmHg };
            // Readings on the Saturday before the week, the Monday, the Thursday and the Sunday
            // after it, grouped by year as GetDataDict returns them.
            Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> data = new[] { "2024-12-28", "2024-12-30", "2025-01-02", "2025-01-05" }
                .Select(DateTime.Parse).GroupBy(t => t.Year)
                .ToDictionary(g => g.Key, g => new SortedDictionary<DateTime, IList<HdpDataBase>>(g.ToDictionary(t => t, t => (IList<HdpDataBase>)new List<HdpDataBase> { reading(t) })));

            double max, min, emptyMax, emptyMin;
            // The week holding New Year's Day runs from Sunday to Saturday, so only the Monday
            // (30) and Thursday (2) readings fall inside, in slots 1 and 4.
            Dictionary<int, IList<DataRange>> week = HdpUtility.GetDisplayData(data, new DateTime(2025, 1, 1), GraphType.WeeklyGraph, "HighValue", string.Empty, UnitType.EMPTY_UNIT, out max, out min);
            // A week with no readings is asked for too, to see what range it reports.
            HdpUtility.GetDisplayData(data, new DateTime(2025, 2, 1), GraphType.WeeklyGraph, "HighValue", string.Empty, UnitType.EMPTY_UNIT, out emptyMax, out emptyMin);

            Assert.Equal(new[] { 0, 30, 0, 0, 2, 0, 0 }, week.Values.Select(slot => slot.Sum(r => (int)r.HighValue)));
            // max and min are 30 and 2 from the readings found, while the empty week reports 100
            // and 0.
            Assert.Equal(new[] { 30.0, 2.0, 100.0, 0.0 }, new[] { max, min, emptyMax, emptyMin });
        }
    }
}
