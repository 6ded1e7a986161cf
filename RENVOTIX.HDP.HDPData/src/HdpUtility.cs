/*
 * Converts records from the NativeAdapter device layer into HDP data objects, rewrites stored
 * readings in place into the units held by the shared configManager, and sorts stored readings
 * into day, weekday or month slots for graphs. Most record converters copy only the groups whose
 * valid flag is set and read each group's device time through ToDateTime. Each copied group
 * overwrites dateTime, so the object ends up with the time of the last group copied. The
 * NormalizeUnit overloads change the objects they are given and need configManager assigned first.
 * GetDisplayData gets the period from GetDisplayInfo and fills one DataRange list per slot, or
 * hands weekly graphs to GetWeekData. Both paths empty and refill the shared LastHdpData, so each
 * slot also holds the normalized source objects behind its ranges.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using NativeAdapter;

namespace RENVOTIX.HDP.HDPData
{
    /// <summary>
    /// Utility class for HDP Layer.
    /// </summary>
    public static class HdpUtility
    {

        /// <summary>
        /// All NormalizeUnit overloads take their target units from here. It must be assigned
        /// before any NormalizeUnit call reaches a conversion, including the calls GetDisplayData
        /// and GetWeekData make for each reading they place in a slot.
        /// </summary>
        public static ConfigManager configManager;

        /// <summary>
        /// Converts the high, low and mean pressure values from the reading's own unit to the
        /// configured unit and returns the same object, now changed.
        /// </summary>
        public static HdpBloodPressureData NormalizeUnit(HdpBloodPressureData data)
        {
            data.HighValue = UnitConvert.DataConvert(data.HighValue, data.BloodPressureUnit, configManager.BloodPressureUnit);
            data.LowValue = UnitConvert.DataConvert(data.LowValue, data.BloodPressureUnit, configManager.BloodPressureUnit);
            data.MeanValue = UnitConvert.DataConvert(data.MeanValue, data.BloodPressureUnit, configManager.BloodPressureUnit);

            // Set last: each conversion above reads this field as its source unit, so writing it
            // first would make them convert from the configured unit instead of the reading's
            // unit.
            data.BloodPressureUnit = configManager.BloodPressureUnit;
            return data;
        }

        /// <summary>
        /// Converts the weight to the configured weight unit and returns the same object, changed
        /// in place.
        /// </summary>
        public static HdpBodyWeightData NormalizeUnit(HdpBodyWeightData data)
        {
            data.Weight = UnitConvert.DataConvert(data.Weight, data.WeightUnit, configManager.BodyWeightUnit);
            data.WeightUnit = configManager.BodyWeightUnit;

            // Basal metabolism is converted only when a value is present. A zero or negative value
            // keeps both its number and its unit.
            if (data.BodyMetaEng > 0)
            {
                data.BodyMetaEng = UnitConvert.DataConvert(data.BodyMetaEng, data.BodyMetaEngUnit, configManager.BasalMetabolismUnit);
                data.BodyMetaEngUnit = configManager.BasalMetabolismUnit;
            }

            return data;
        }

        /// <summary>
        /// Only a body weight given in lbs, st_lbs or stone is converted to the configured weight
        /// unit. A weight in any other unit keeps its value and its unit. A null input is returned
        /// as null.
        /// </summary>
        private static HdpCFData NormalizeUnit(HdpCFData data)
        {
            if (data != null)
            {
                if ((UnitType)data.BodyWeightUnit == UnitType.Weight_lbs
                    || (UnitType)data.BodyWeightUnit == UnitType.Weight_st_lbs
                    || (UnitType)data.BodyWeightUnit == UnitType.Weight_stone)
                {
                    data.BodyWeight = UnitConvert.DataConvert(data.BodyWeight, data.BodyWeightUnit, configManager.BodyWeightUnit);
                    data.BodyWeightUnit = configManager.BodyWeightUnit;
                }
            }
            return data;
        }

        /// <summary>
        /// Normalizes the fitness data carried by one sub-session. A null sub-session is returned
        /// as null.
        /// </summary>
        private static HdpSubSessionData NormalizeUnit(HdpSubSessionData data)
        {
            if (data != null)
            {
                data.data = NormalizeUnit(data.data);
            }
            return data;
        }

        /// <summary>
        /// Handles one session: first the fitness data of its own sub-session, which may be null,
        /// then the data of each entry in subSessionDataList. The list may be null, but every entry
        /// in it must be non-null.
        /// </summary>
        private static HdpSessionData NormalizeUnit(HdpSessionData data)
        {
            if (data != null)
            {
                if (data.sessionData != null)
                {
                    data.sessionData.data = NormalizeUnit(data.sessionData.data);
                }
                if (data.subSessionDataList != null)
                {
                    for (int i = 0; i < data.subSessionDataList.Count; i++)
                    {
                        data.subSessionDataList[i].data = NormalizeUnit(data.subSessionDataList[i].data);
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// Normalizes each session of the record in place. A null record or a null session list is
        /// returned unchanged.
        /// </summary>
        public static HdpCardioFitnessEx NormalizeUnit(HdpCardioFitnessEx data)
        {
            if (data != null
                && data.sdataList != null)
            {
                for (int i = 0; i < data.sdataList.Count; i++)
                {
                    // The slot is reassigned with the object the session overload returns, which
                    // is the same object, so the list keeps its order and its count.
                    data.sdataList[i] = NormalizeUnit(data.sdataList[i]);
                }
            }
            return data;
        }

        /// <summary>
        /// Converts the glucose value and its unit only when a positive value is present. An empty
        /// reading of 0 keeps the unit it came with.
        /// </summary>
        public static HdpGlucoseMeterData NormalizeUnit(HdpGlucoseMeterData data)
        {

            if (data.BloodGlucose > 0)
            {
                data.BloodGlucose = UnitConvert.DataConvert(data.BloodGlucose, data.BloodGlucoseUnit, configManager.BloodGlucoseUnit);
                data.BloodGlucoseUnit = configManager.BloodGlucoseUnit;

            }

            return data;
        }

        /// <summary>
        /// This dispatches on the runtime type. HdpCardioFitnessEx is checked before the session
        /// types; thermometer data is returned as it is, and any other type throws
        /// InvalidCastException.
        /// </summary>
        public static HdpDataBase NormalizeUnit(HdpDataBase data)
        {
            // A null argument matches none of these tests and so reaches the InvalidCastException
            // branch.
            if (data is HdpBloodPressureData)
            {
                return NormalizeUnit(data as HdpBloodPressureData);
            }
            else if (data is HdpBodyWeightData)
            {
                return NormalizeUnit(data as HdpBodyWeightData);
            }
            else if (data is HdpCardioFitnessEx)
            {
                return NormalizeUnit(data as HdpCardioFitnessEx);
            }
            else if (data is HdpSessionData)
            {
                return NormalizeUnit(data as HdpSessionData);
            }
            else if (data is HdpSubSessionData)
            {
                return NormalizeUnit(data as HdpSubSessionData);
            }
            else if (data is HdpGlucoseMeterData)
            {
                return NormalizeUnit(data as HdpGlucoseMeterData);
            }
            else if (data is HdpThermometerData)
            {
                return data;
            }
            else
            {
                throw new InvalidCastException("Invalid type.");
            }
        }

        /// <summary>
        /// Gives LastHdpData 31 slots keyed 0 to 30, which is enough for the longest month. Weekly
        /// graphs use keys 0 to 6 and yearly graphs use keys 0 to 11. On later calls the existing
        /// collections are cleared instead of replaced. Anyone holding the dictionary or one of its
        /// collections therefore sees the new content, and observers of each ObservableCollection
        /// receive its reset notification.
        /// </summary>
        private static void ResetLastHdpData()
        {
            if (LastHdpData == null)
            {
                LastHdpData = new Dictionary<int, ObservableCollection<HdpDataBase>>();
                for (int i = 0; i < 31; i++)
                {
                    LastHdpData.Add(i, new ObservableCollection<HdpDataBase>());
                }
            }
            else
            {
                // A dictionary assigned through the setter must already hold keys 0 to 30, or this
                // indexer throws KeyNotFoundException.
                for (int i = 0; i < 31; i++)
                {
                    LastHdpData[i].Clear();
                }
            }
        }

        /// <summary>
        /// Holds the normalized source objects of the last GetDisplayData call, keyed by the same
        /// slot numbers as the returned DataRange lists. Every call empties it before refilling it.
        /// </summary>
        public static Dictionary<int, ObservableCollection<HdpDataBase>> LastHdpData
        {
            get;
            set;
        }


        /// <summary>
        /// Merge the data in <see cref="src">.
        /// </summary>
        /// <param name="dest">Data merged.</param>
        /// <param name="src">Data to merge in.</param>
        /// <returns></returns>
        public static HdpBloodPressureData MergeToBloodPressureData(HdpBloodPressureData dest, HdpBloodPressureData src)
        {

            // Copies three independent groups from src into dest. Each group is copied only when
            // its src value is above 0.00001, so a zero in src never wipes a value dest already
            // has. Any copied group also sets dest.dateTime to src.dateTime. Example: a src with
            // HighValue 0 and PulseValue 72 leaves dest's pressures alone but takes pulse 72, its
            // unit and src's time. dest is changed in place and returned.
            if (src.HighValue > 0.00001f)
            {
                dest.HighValue = src.HighValue;
                dest.LowValue = src.LowValue;
                dest.MeanValue = src.MeanValue;
                dest.BloodPressureUnit = src.BloodPressureUnit;

                dest.dateTime = src.dateTime;
            }

            // Pulse has its own test, so a src that carries only a pulse still updates dest's
            // pulse and time.
            if (src.PulseValue > 0.00001f)
            {
                dest.PulseValue = src.PulseValue;
                dest.PulseValueUnit = src.PulseValueUnit;
                dest.dateTime = src.dateTime;
            }

            // MeasureStatus is compared as a number, so a status of 0 in src keeps dest's status.
            // LeMeasureStatus is copied only together with a nonzero MeasureStatus.
            if (src.MeasureStatus > 0.00001f)
            {
                dest.MeasureStatus = src.MeasureStatus;
                dest.LeMeasureStatus = src.LeMeasureStatus;
                dest.dateTime = src.dateTime;
            }

            return dest;
        }

        /// <summary>
        /// Reads an 8-byte device time in which each byte is printed as two hex digits. Bytes 0 and
        /// 1 form the year, then come month, day, hour, minute, second and the fraction of a
        /// second. A byte that holds two decimal digits prints as those digits, for example 0x12
        /// gives "12". Any length other than 8 throws ArgumentException.
        /// </summary>
        public static DateTime ToDateTime(byte[] absTime)
        {
            if (absTime.Length != 8)
            {
                throw new ArgumentException("Time format is not correct!");
            }

            // The result has the shape yyyy-MM-ddTHH:mm:ss.ff, with each two-character part taken
            // from one byte.
            string s = string.Format("{0:X2}{1:x2}-{2:X2}-{3:X2}T{4:X2}:{5:X2}:{6:X2}.{7:X2}", absTime[0], absTime[1], absTime[2], absTime[3], absTime[4], absTime[5], absTime[6], absTime[7]);
            // This is the value returned when Parse throws FormatException, for example when a
            // month byte prints as 13, so callers get the current time for a time that can't be
            // read.
            DateTime dateTime = DateTime.Now;
            try
            {
                dateTime = DateTime.Parse(s);
            }
            catch (FormatException)
            {
            }
            return dateTime;
        }

        /// <summary>
        /// Builds a body-weight object from the groups whose ValidFlag entry is set. Groups that
        /// are not set keep the new object's defaults. Every copied group overwrites dateTime, so
        /// with several valid groups the time comes from the last one in this order, which ends
        /// with sex and age. Each group's AbsTime must be 8 bytes long, or ToDateTime throws.
        /// </summary>
        public static HdpBodyWeightData ToBodyWeightData(NetBWRecord bwRecord)
        {
            HdpBodyWeightData data = new HdpBodyWeightData();

            // Each block below copies a value with its unit code and calls ToDateTime on that
            // group's own time.
            if (bwRecord.ValidFlag.weight)
            {
                data.Weight = bwRecord.BwWeight.value;
                data.WeightUnit = bwRecord.BwWeight.UnitCode;
                data.dateTime = HdpUtility.ToDateTime(bwRecord.BwWeight.AbsTime);

            }
            if (bwRecord.ValidFlag.height)
            {
                data.Height = bwRecord.BwHeight.value;
                data.HeightUnit = bwRecord.BwHeight.UnitCode;
                data.dateTime = HdpUtility.ToDateTime(bwRecord.BwHeight.AbsTime);
            }
            if (bwRecord.ValidFlag.BMI)
            {

                data.MassIndex = bwRecord.BwBMI.value;
                data.MassIndexUnit = bwRecord.BwBMI.UnitCode;
                data.dateTime = HdpUtility.ToDateTime(bwRecord.BwBMI.AbsTime);
            }

            if (bwRecord.ValidFlag.bodyFat)
            {
                data.BodyFat = bwRecord.BwBodyFat.value;
                data.BodyFatUnit = bwRecord.BwBodyFat.UnitCode;
                data.dateTime = HdpUtility.ToDateTime(bwRecord.BwBodyFat.AbsTime);
            }
            if (bwRecord.ValidFlag.BME)
            {
                data.BodyMetaEng = bwRecord.BwBME.value;
                data.BodyMetaEngUnit = bwRecord.BwBME.UnitCode;
                data.dateTime = HdpUtility.ToDateTime(bwRecord.BwBME.AbsTime);
            }
            if (bwRecord.ValidFlag.VF)
            {
                data.VisceralFat = bwRecord.BwVF.value;
                data.VisceralFatUnit = bwRecord.BwVF.UnitCode;
                data.dateTime = HdpUtility.ToDateTime(bwRecord.BwVF.AbsTime);
            }
            if (bwRecord.ValidFlag.PA)
            {
                data.PhysicalAge = bwRecord.BwPA.value;
                data.PhysicalAgeUnit = bwRecord.BwPA.UnitCode;
                data.dateTime = HdpUtility.ToDateTime(bwRecord.BwPA.AbsTime);
            }
            // The four SMR values share one unit code.
            if (bwRecord.ValidFlag.SMR)
            {
                data.SmrV1 = bwRecord.BwSMR.value1;
                data.SmrValueUnit = bwRecord.BwSMR.UnitCode;
                data.SmrV2 = bwRecord.BwSMR.value2;
                data.SmrV3 = bwRecord.BwSMR.value3;
                data.SmrV4 = bwRecord.BwSMR.value4;
                
                data.dateTime = HdpUtility.ToDateTime(bwRecord.BwSMR.AbsTime);
            }
            if (bwRecord.ValidFlag.area)
            {
                data.AreaCode = bwRecord.BwArea.value;
                data.AreaCodeUnit = bwRecord.BwArea.UnitCode;
                data.dateTime = HdpUtility.ToDateTime(bwRecord.BwArea.AbsTime);
            }
            // Sex and age take the same unit code from the record.
            if (bwRecord.ValidFlag.sexAge)
            {
                data.Sex = bwRecord.BwSexAge.sex;
                data.SexUnit = bwRecord.BwSexAge.UnitCode;
                data.Age = bwRecord.BwSexAge.age;
                data.AgeUnit = bwRecord.BwSexAge.UnitCode;
                data.dateTime = HdpUtility.ToDateTime(bwRecord.BwSexAge.AbsTime);
            }

            return data;
        }

        /// <summary>
        /// Follows the same pattern for glucose meter records: each valid group is copied and
        /// overwrites dateTime. Health, sampling location, tester and device status read their
        /// value and their time from separate fields of the record and carry no unit here.
        /// </summary>
        public static HdpGlucoseMeterData ToGlucoseData(NetGMRecord gmRecord)
        {
            HdpGlucoseMeterData data = new HdpGlucoseMeterData();

            if (gmRecord.ValidFlag.BldGlucose)
            {
                data.BloodGlucose = gmRecord.BloodGlucose.value;
                data.BloodGlucoseUnit = gmRecord.BloodGlucose.UnitCode;
                data.dateTime = HdpUtility.ToDateTime(gmRecord.BloodGlucose.absTime);
            }
            if (gmRecord.ValidFlag.CtxtCarbo)
            {
                data.ContextCarbo = gmRecord.ContextCarbo.value;
                data.ContextCarboUnit = gmRecord.ContextCarbo.UnitCode;
                data.dateTime = HdpUtility.ToDateTime(gmRecord.ContextCarbo.absTime);
            }
            if (gmRecord.ValidFlag.CtxtExer)
            {
                data.ContextExercise = gmRecord.ContextExercise.distance;
                data.ContextExerciseUnit = gmRecord.ContextExercise.UnitCode;
                data.dateTime = HdpUtility.ToDateTime(gmRecord.ContextExercise.absTime);

            }
            if (gmRecord.ValidFlag.CtxtHealth)
            {
                data.ContextHealth = Convert.ToInt32(gmRecord.ContextHealthValue);
                data.dateTime = HdpUtility.ToDateTime(gmRecord.ContextHealthAbsTime);
            }
            // The meal context takes its time from the blood glucose reading, not from a time of
            // its own.
            if (gmRecord.ValidFlag.CtxtMeal)
            {
                data.ContextMeal = Convert.ToInt32(gmRecord.ContextMealValue);
                data.dateTime = HdpUtility.ToDateTime(gmRecord.BloodGlucose.absTime);
            }
            if (gmRecord.ValidFlag.CtxtMedi)
            {
                data.ContextMedication = gmRecord.ContextMedication.value;
                data.ContextMedicationUnit = gmRecord.ContextMedication.UnitCode;
                data.dateTime = HdpUtility.ToDateTime(gmRecord.ContextMedication.absTime);
            }
            if (gmRecord.ValidFlag.CtxtSampLoc)
            {
                data.ContextSampLoc = Convert.ToInt32(gmRecord.ContextSampLocValue);
                data.dateTime = HdpUtility.ToDateTime(gmRecord.ContextSampLocAbsTime);

            }
            if (gmRecord.ValidFlag.CtxtTester)
            {
                data.ContextTester = Convert.ToInt32(gmRecord.ContextTesterValue);
                data.dateTime = HdpUtility.ToDateTime(gmRecord.ContextTesterAbsTime);

            }
            if (gmRecord.ValidFlag.DevStatus)
            {
                data.DevStatus = Convert.ToUInt16(gmRecord.DevStatusValue.Value);
                data.dateTime = HdpUtility.ToDateTime(gmRecord.DevStatAbsTime);
            }
            // When health context is valid, it is written a second time here, as a UInt16,
            // together with its own time.
            if (gmRecord.ValidFlag.CtxtHealth)
            {
                // Because this block runs last, a valid health context sets the final dateTime,
                // after device status has set it.
                data.ContextHealth = Convert.ToUInt16(gmRecord.ContextHealthValue);
                data.dateTime = HdpUtility.ToDateTime(gmRecord.ContextHealthAbsTime);
            }
            return data;
        }

        /// <summary>
        /// Makes one thermometer object per item, in record order, each with its own time, value,
        /// unit and temperature type. An empty DataList gives an empty list. DataList must not be
        /// null, because Count is read before the loop.
        /// </summary>
        public static List<HdpThermometerData> ToThermometerData(NetTMRecord record)
        {
            List<HdpThermometerData> tmDataList = new List<HdpThermometerData>();
            if (record.DataList.Count > 0)
            {
                HdpThermometerData tmData;

                foreach (NetTMItem item in record.DataList)
                {
                    tmData = new HdpThermometerData();
                    // Each item's time must be 8 bytes long. Otherwise ToDateTime throws and the
                    // whole conversion fails.
                    tmData.dateTime = HdpUtility.ToDateTime(item.TempData.absTime);
                    tmData.Temperature = item.TempData.value;
                    tmData.TempUnit = item.TempData.UnitCode;
                    tmData.TempType = Convert.ToInt32(item.TempType);
                    tmDataList.Add(tmData);
                }
            }
            return tmDataList;
        }

        /// <summary>
        /// Heart-rate objects are stamped with the current time, not a device time, and their unit
        /// is fixed at beats per minute.
        /// </summary>
        public static HdpHeartRateData ToHeartRateData(NetHeartRateRecord record)
        {
            HdpHeartRateData data = new HdpHeartRateData();
            data.dateTime = DateTime.Now;
            data.HeartRate = record.heartRateValue;
            data.HeartRateUnit = Convert.ToInt32(UnitType.BeatPerMinutes);

            // The energy value goes through DataConvert with kilojoules on both sides. Then
            // 0.00005 is added before the int cast truncates. A result of 12.99997 becomes
            // 13.00002 and then 13, while 12.6 still becomes 12.
            data.EnergyExpended = (int)(UnitConvert.DataConvert(record.energyExpended, UnitType.Energy_KiloJoules, UnitType.Energy_KiloJoules) + 0.00005);
            data.EnergyExpendedUnit = Convert.ToInt32(UnitType.Energy_KiloJoules);

            data.SensorLocation = Convert.ToInt32(record.sensorLocation);
            data.ContactStatus = Convert.ToInt32(record.contactStatus);

            data.IntervalUnit = Convert.ToInt32(UnitType.Time_Millisecond);
            data.IntervalList = new List<int>();
            // Each UInt16 interval is widened to int and kept in order. IntervalUnit marks them as
            // milliseconds.
            foreach (UInt16 intervalValue in record.intervalList)
            {
                data.IntervalList.Add((int)intervalValue);
            }

            return data;
        }

        /// <summary>
        /// Builds cardio-fitness data from the groups marked in validFlags. Every copied group
        /// overwrites dateTime, so the last valid group in this order sets the final time. Groups
        /// without their flag keep the new object's defaults.
        /// </summary>
        public static HdpCFData ToHdpCFData(NetCFData record)
        {
            HdpCFData data = new HdpCFData();
            NetCFValidFlag valid = record.validFlags;
            if (valid.ActIntensity)
            {
                data.ActivityIntensity = record.ActivityIntensity.value;
                data.ActivityIntensityUnit = record.ActivityIntensity.UnitCode;
                data.dateTime = ToDateTime(record.ActivityIntensity.absTime);
            }
            if (valid.ActTime)
            {
                data.ActiveTime = record.ActivityTime.activeTime;
                data.ActiveTimeUnit = record.ActivityTime.UnitCode;
                data.dateTime = ToDateTime(record.ActivityTime.absTime);
            }
            if (valid.ProgramId)
            {
                // Encoding.Default is the system ANSI code page on .NET Framework and UTF-8 on
                // .NET Core. Any zero bytes in programName stay in the string as NUL characters.
                data.ProgramId = Encoding.Default.GetString(record.ProgramIdentifier.programName);
                data.dateTime = ToDateTime(record.ProgramIdentifier.absTime);
            }
            if (valid.AltGain)
            {
                data.AltitudeGain = record.AltitudeGain.value;
                data.AltitudeGainUnit = record.AltitudeGain.UnitCode;
                data.dateTime = ToDateTime(record.AltitudeGain.absTime);
            }
            if (valid.AltLoss)
            {
                data.AltitudeLoss = record.AltitudeLoss.value;
                data.AltitudeLossUnit = record.AltitudeLoss.UnitCode;
                data.dateTime = ToDateTime(record.AltitudeLoss.absTime);
            }
            if (valid.Alt)
            {
                data.Altitude = record.Altitude.value;
                data.AltitudeUnit = record.Altitude.UnitCode;
                data.dateTime = ToDateTime(record.Altitude.absTime);
            }
            if (valid.Dist)
            {
                data.Distance = record.Distance.value;
                data.DistanceUnit = record.Distance.UnitCode;
                data.dateTime = ToDateTime(record.Distance.absTime);
            }
            if (valid.DistStep)
            {
                data.DistanceStep = record.DistanceStep.value;
                data.DistanceStepUnit = record.DistanceStep.UnitCode;
                data.dateTime = ToDateTime(record.DistanceStep.absTime);
            }
            // Distance and ascent time share one unit code from the record.
            if (valid.AscTimeDist)
            {
                data.AscentTimeDistance_Distance = record.AscentTimeDistance.distance;
                data.AscentTimeDistance_DistanceUnit = record.AscentTimeDistance.UnitCode;
                data.AscentTimeDistance_AscentTime = record.AscentTimeDistance.ascentTime;
                data.AscentTimeDistance_AscentTimeUnit = record.AscentTimeDistance.UnitCode;
                data.dateTime = ToDateTime(record.AscentTimeDistance.absTime);
            }
            // The descent group shares one unit code the same way as the ascent group.
            if (valid.DscTimeDist)
            {
                data.DescentTimeDistance_Distance = record.DescentTimeDistance.distance;
                data.DescentTimeDistance_DistanceUnit = record.DescentTimeDistance.UnitCode;
                data.DescentTimeDistance_AscentTime = record.DescentTimeDistance.ascentTime;
                data.DescentTimeDistance_AscentTimeUnit = record.DescentTimeDistance.UnitCode;
                data.dateTime = ToDateTime(record.DescentTimeDistance.absTime);
            }
            if (valid.Latitude)
            {
                data.Latitude = record.Latitude.value;
                data.LatitudeUnit = record.Latitude.UnitCode;
                data.dateTime = ToDateTime(record.Latitude.absTime);
            }
            if (valid.Longitude)
            {
                data.Longitude = record.Longitude.value;
                data.LongitudeUnit = record.Longitude.UnitCode;
                data.dateTime = ToDateTime(record.Longitude.absTime);
            }
            if (valid.Slopes)
            {
                data.Slopes = record.Slopes.value;
                data.SlopesUnit = record.Slopes.UnitCode;
                data.dateTime = ToDateTime(record.Slopes.absTime);
            }
            if (valid.Speed)
            {
                data.Speed = record.Speed.value;
                data.SpeedUnit = record.Speed.UnitCode;
                data.dateTime = ToDateTime(record.Speed.absTime);
            }
            if (valid.Cadence)
            {
                data.Cadence = record.Cadence.value;
                data.CadenceUnit = record.Cadence.UnitCode;
                data.dateTime = ToDateTime(record.Cadence.absTime);
            }
            if (valid.Incline)
            {
                data.Incline = record.Incline.value;
                data.InclineUnit = record.Incline.UnitCode;
                data.dateTime = ToDateTime(record.Incline.absTime);
            }
            if (valid.HR)
            {
                data.HeartRate = record.HeartRate.value;
                data.HeartRateUnit = record.HeartRate.UnitCode;
                data.dateTime = ToDateTime(record.HeartRate.absTime);
            }
            if (valid.MaxUserHR)
            {
                data.MaxUserHeartRate = record.MaxUserHeartRate.value;
                data.MaxUserHeartRateUnit = record.MaxUserHeartRate.UnitCode;
                data.dateTime = ToDateTime(record.MaxUserHeartRate.absTime);
            }
            if (valid.Power)
            {
                data.Power = record.Power.value;
                data.PowerUnit = record.Power.UnitCode;
                data.Power = record.Power.value;
                data.dateTime = ToDateTime(record.Power.absTime);
            }
            if (valid.Rsist)
            {
                data.Resistance = record.Resistance.value;
                data.ResistanceUnit = record.Resistance.UnitCode;
                data.dateTime = ToDateTime(record.Resistance.absTime);
            }
            if (valid.StrideLen)
            {
                data.StrideLength = record.StrideLength.value;
                data.StrideLengthUnit = record.StrideLength.UnitCode;
                data.dateTime = ToDateTime(record.StrideLength.absTime);
            }
            if (valid.BrthRate)
            {
                data.BreathingRate = record.BreathingRate.value;
                data.BreathingRateUnit = record.BreathingRate.UnitCode;
                data.dateTime = ToDateTime(record.BreathingRate.absTime);
            }
            if (valid.EnergyEpd)
            {
                data.EnergyExpended = record.EnergyExpended.value;
                data.EnergyExpendedUnit = record.EnergyExpended.UnitCode;
                data.dateTime = ToDateTime(record.EnergyExpended.absTime);
            }
            if (valid.CalIngest)
            {
                data.CaloriesIngested = record.CaloriesIngested.value;
                data.CaloriesIngestedUnit = record.CaloriesIngested.UnitCode;
                data.dateTime = ToDateTime(record.CaloriesIngested.absTime);
            }
            if (valid.SPAThreshold)
            {
                data.SusPhysActThreshold = record.SusPhysActThreshold.value;
                data.SusPhysActThresholdUnit = record.SusPhysActThreshold.UnitCode;
                data.dateTime = ToDateTime(record.SusPhysActThreshold.absTime);
            }
            // Activity intensity is copied a second time here with the same values. When it is
            // valid, its time replaces the time of any valid group between the first copy and this
            // one, and the groups after it can still replace it.
            if (valid.ActIntensity)
            {
                data.ActivityIntensity = record.ActivityIntensity.value;
                data.ActivityIntensityUnit = record.ActivityIntensity.UnitCode;
                data.dateTime = ToDateTime(record.ActivityIntensity.absTime);
            }
            if (valid.BodyWeight)
            {
                data.BodyWeight = record.BodyWeight.value;
                data.BodyWeightUnit = record.BodyWeight.UnitCode;
                data.dateTime = ToDateTime(record.BodyWeight.absTime);
            }
            if (valid.Height)
            {
                data.Height = record.Height.value;
                data.HeightUnit = record.Height.UnitCode;
                data.dateTime = ToDateTime(record.Height.absTime);
            }
            if (valid.Age)
            {
                data.Age = record.Age.value;
                data.AgeUnit = record.Age.UnitCode;
                data.dateTime = ToDateTime(record.Age.absTime);
            }
            if (valid.ValidSteps)
            {
                data.ValidSteps = record.ValidSteps.value;
                data.ValidStepsUnit = record.ValidSteps.UnitCode;
                data.dateTime = ToDateTime(record.ValidSteps.absTime);
            }
            if (valid.FatBurning)
            {
                data.FatBurning = record.FatBurning.value;
                data.FatBurningUnit = record.FatBurning.UnitCode;
                data.dateTime = ToDateTime(record.FatBurning.absTime);
            }
            // dateTime is set even when valueArray is null. The step list and its unit are filled
            // only when the array exists, with each element copied as a double.
            if (valid.GroupSteps)
            {
                data.dateTime = ToDateTime(record.GroupSteps.absTime);
                if (record.GroupSteps.valueArray !=null)
                {
                    List<double> valueList = new List<double>();
                    foreach (double value in record.GroupSteps.valueArray)
                    {
                        valueList.Add(value);
                    }
                    data.GroupStepsValueList = valueList;
                    data.GroupStepsValueUnit = record.GroupSteps.UnitCode;
                }
                
            }
            return data;
        }

        /// <summary>
        /// A handle of 0 marks an empty sub-session and gives null. Otherwise the header fields are
        /// copied and the CFData is converted through ToHdpCFData.
        /// </summary>
        public static HdpSubSessionData ToHdpSubSessionData(NetSubSessionData record)
        {
            if (record.handle != 0)
            {
                HdpSubSessionData data = new HdpSubSessionData();
                data.handle = record.handle;
                data.activity = record.activity;
                data.dateTime = ToDateTime(record.absTime);
                data.duration = record.duration;
                data.data = ToHdpCFData(record.CFData);
                return data;
            }
            return null;
        }

        /// <summary>
        /// Reads sessions up to NetCardioFitnessEx.MaxSessionCount and stops at the first one that
        /// is null or has handle 0, so sessions after a gap are not read. Sub-sessions stop the
        /// same way, at MaxSubSessionCount. sdataList and subSessionDataList must exist once their
        /// objects are constructed, because both are added to without a check.
        /// </summary>
        public static HdpCardioFitnessEx ToHdpCardioFitnessEx(NetCardioFitnessEx record)
        {
            HdpCardioFitnessEx data = new HdpCardioFitnessEx();
            data.personId = record.personId;
            for (int i = 0; i < NetCardioFitnessEx.MaxSessionCount; i++)
            {
                NetSessionData sessionData = record[i];
                if (sessionData.Value == null
                    || sessionData.Value.handle == 0)
                {
                    break;
                }

                HdpSessionData sesData = new HdpSessionData();
                sesData.dateTime = ToDateTime(sessionData.Value.absTime);

                // Takes the first session's time as the record time, as long as dateTime still
                // holds DateTime.MinValue.
                if (data.dateTime == DateTime.MinValue)
                {
                    data.dateTime = sesData.dateTime;
                }


                // The session's own header goes through the sub-session converter. The loop has
                // already broken on handle 0, so this never returns null here.
                sesData.sessionData = ToHdpSubSessionData(sessionData.Value);
                for (int j = 0; j < NetSessionData.MaxSubSessionCount; j++)
                {
                    NetSubSessionData subSessionData = sessionData[j];
                    if (subSessionData == null
                        || subSessionData.handle == 0)
                    {
                        break;
                    }
                    // The break above guarantees a nonzero handle, so no null is added to the
                    // list.
                    sesData.subSessionDataList.Add(ToHdpSubSessionData(subSessionData));
                }
                data.sdataList.Add(sesData);
            }
            return data;
        }

        /// <summary>
        /// Convert NetBloodPressureRecord into BLoodPressureData.
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        public static HdpBloodPressureData ToBloodPressureData(NetBloodPressureRecord record)
        {
            // Copies the pressure, pulse and measure-status groups when their valid flags are set,
            // and each one overwrites dateTime, so a valid measure status decides the final time.
            // IsTemporaryData and the flag sum below are copied whatever the flags say.
            HdpBloodPressureData data = new HdpBloodPressureData();
            data.IsTemporaryData = record.IsTemporaryData;

            if (record.ValidFlag.bloodPressure)
            {
                data.HighValue = record.systolicVal;
                data.LowValue = record.diastolicVal;
                data.MeanValue = record.meanVal;
                data.BloodPressureUnit = record.compNumUnitCode;
                data.dateTime = ToDateTime(record.compNumAbsTime);

            }
            if (record.ValidFlag.pulseRate)
            {
                data.PulseValue = record.pulseRate;
                data.PulseValueUnit = record.pulseNumUnitCode;
                data.dateTime = ToDateTime(record.pulseNumAbsTime);
            }
            if (record.ValidFlag.measureStatus)
            {
                data.MeasureStatus = record.measureStatus;
                data.dateTime = ToDateTime(record.measureAbsTime);
            }

            // Starts at 0 and adds the constant for each device flag that is set, so with no flag
            // set it stays 0. MergeToBloodPressureData copies this value only together with a
            // nonzero MeasureStatus.
            data.LeMeasureStatus = 0;
            data.LeMeasureStatus += (record.BodyMoved) ? HdpBloodPressureData.BodyMoved_1 : 0;
            data.LeMeasureStatus += (record.CuffNotFit) ? HdpBloodPressureData.CuffNotFit_2 : 0;
            data.LeMeasureStatus += (record.IrregularPulse) ? HdpBloodPressureData.IrregularPulse_3 : 0;
            data.LeMeasureStatus += (record.LessThanLowRateRange) ? HdpBloodPressureData.LowPulseRate_4 : 0;
            data.LeMeasureStatus += (record.ExceedUpperRateRange) ? HdpBloodPressureData.HighPulseRate_5 : 0;
            data.LeMeasureStatus += (record.IncorrectMeasuerPosition) ? HdpBloodPressureData.IncorrectPos_6 : 0;


            return data;
        }

        /// <summary>
        /// Works out the number of slots and the first and last second of the period to show.
        /// Weekly: the Sunday on or before the date through the next Saturday, with 7 slots.
        /// Monthly: one slot per day of the month. Yearly: the whole year, with 12 slots, one per
        /// month. Any other graph gets 1 slot, with start and end both read from DateTime.Now.
        /// </summary>
        public static DisplayInfo GetDisplayInfo(DateTime dateTime2Display, GraphType graph)
        {
            DisplayInfo display = new DisplayInfo();
            int dayCount = 1;
            DateTime startDate = DateTime.Now;
            DateTime endDate = DateTime.Now;
            if (graph == GraphType.WeeklyGraph)
            {
                dayCount = 7;
                // DayOfWeek counts Sunday as 0, so this steps back to Sunday at midnight. For a
                // Wednesday (3) the start is three days earlier, and the end is seven days later
                // minus one second, Saturday at 23:59:59.
                startDate = new DateTime(dateTime2Display.Year, dateTime2Display.Month, dateTime2Display.Day).AddDays(-(int)dateTime2Display.DayOfWeek);
                endDate = startDate.AddDays(dayCount).AddSeconds(-1);
            }
            else if (graph == GraphType.MonthlyGraph)
            {
                // Days per month, starting with January. Only February changes, to 29 in leap
                // years.
                IList<int> monthList = new List<int>() { 
                31,
                28,
                31,
                30,
                31,
                30,
                31,
                31,
                30,
                31,
                30,
                31
                };

                // DateTime.IsLeapYear follows the Gregorian rule, so years divisible by 100 but
                // not by 400 keep 28.
                if (DateTime.IsLeapYear(dateTime2Display.Year))
                {
                    monthList[1] = 29;
                }
                // Month is 1-based, so 1 is subtracted to index the list.
                dayCount = monthList[dateTime2Display.Month - 1];
                startDate = new DateTime(dateTime2Display.Year, dateTime2Display.Month, 1);
                endDate = startDate.AddDays(dayCount).AddSeconds(-1);
            }
            else if (graph == GraphType.YearlyGraph)
            {
                dayCount = 12;
                startDate = new DateTime(dateTime2Display.Year, 1, 1);
                // Adding one year and then subtracting one second gives the last second of the
                // year, matching how the weekly and monthly end bounds are built.
                endDate = startDate.AddYears(1).AddSeconds(-1);
            }
            display.DayCount = dayCount;
            display.StartDate = startDate;
            display.EndDate = endDate;

            // Holds the start year and, when a weekly range runs over New Year, the end year as
            // well. Monthly and yearly ranges stay within one year.
            display.YearList = new List<int>() { display.StartDate.Year };
            // add year again, if two year needed
            if (display.StartDate.Year != display.EndDate.Year)
            {
                display.YearList.Add(display.EndDate.Year);
            }

            return display;
        }

        /// <summary>
        /// Defaults the target unit to UnitType.EMPTY_UNIT.
        /// </summary>
        public static Dictionary<int, IList<DataRange>> GetDisplayData(Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> data, DateTime dateTime2Display, GraphType graph, string highProperty, string lowProperty)
        {
            return GetDisplayData(data, dateTime2Display, graph, highProperty, lowProperty, UnitType.EMPTY_UNIT);
        }

        /// <summary>
        /// Runs the full overload and drops the extremes it computes.
        /// </summary>
        public static Dictionary<int, IList<DataRange>> GetDisplayData(Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> data, DateTime dateTime2Display, GraphType graph, string highProperty, string lowProperty, UnitType targetType)
        {

            double maxValue = Double.MinValue;
            double minValue = Double.MaxValue;

            return GetDisplayData(data, dateTime2Display, graph, highProperty, lowProperty, targetType, out maxValue, out minValue);


        }

        /// <summary>
        /// Fills one DataRange list per slot from data, which is keyed by year and then by reading
        /// time. Only data[startDate.Year] is read. Monthly slots are keyed by day minus 1 and
        /// yearly slots by month minus 1. A null data, a missing year, or a graph other than
        /// weekly, monthly or yearly gives dayCount empty lists.
        /// </summary>
        public static Dictionary<int, IList<DataRange>> GetDisplayData(Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> data, DateTime dateTime2Display, GraphType graph, string highProperty, string lowProperty, UnitType targetType, out double maxValue, out double minValue)
        {
            // These defaults hold for every path except weekly, which assigns its own extremes.
            maxValue = 100;
            minValue = 0;
            if (graph == GraphType.WeeklyGraph)
            {
                return GetWeekData(data, dateTime2Display, graph, highProperty, lowProperty, out maxValue, out minValue, targetType);

            }

            // Empties the previous slots before any are refilled. The weekly path does this inside
            // GetWeekData.
            ResetLastHdpData();


            DisplayInfo display = GetDisplayInfo(dateTime2Display, graph);
            DateTime startDate = display.StartDate;
            DateTime endDate = display.EndDate;
            int dayCount = display.DayCount;

            Dictionary<int, IList<DataRange>> dataList = new Dictionary<int, IList<DataRange>>();
            for (int i = 0; i < dayCount; i++)
            {
                dataList.Add(i, new List<DataRange>());
            }

            if (data != null && data.ContainsKey(startDate.Year))
            {
                SortedDictionary<DateTime, IList<HdpDataBase>> yearlyData = data[startDate.Year];

                if (graph == GraphType.MonthlyGraph)
                {
                    // Scans the whole year in key order and keeps only the wanted month.
                    foreach (var item in yearlyData)
                    {
                        if (item.Key.Month == dateTime2Display.Month)
                        {
                            foreach (var subItem in item.Value)
                            {
                                // The range is read before the item is normalized in place two
                                // lines below, so it comes from the values as they were stored.
                                DataRange curData = subItem.GetDataRange(highProperty, lowProperty, targetType);
                                // startDate.Day is always 1 here, so day 1 lands in slot 0 and day
                                // 31 in slot 30.
                                int targetIndex = item.Key.Day - startDate.Day;
                                dataList[targetIndex].Add(curData);
                                // Each item is unit-normalized in place as it is stored, so the
                                // objects inside data are changed too.
                                LastHdpData[targetIndex].Add(HdpUtility.NormalizeUnit(subItem));
                            }
                        }

                    }
                }
                else if (graph == GraphType.YearlyGraph)
                {
                    foreach (var item in yearlyData)
                    {
                        foreach (var subItem in item.Value)
                        {
                            DataRange curData = subItem.GetDataRange(highProperty, lowProperty, targetType);
                            // startDate.Month is 1, so January is slot 0 and December is slot 11.
                            int targetIndex = item.Key.Month - startDate.Month;
                            dataList[targetIndex].Add(curData);
                            LastHdpData[targetIndex].Add(HdpUtility.NormalizeUnit(subItem));
                        }
                    }
                }
            }
            return dataList;
        }

        /// <summary>
        /// Defaults the target unit to UnitType.EMPTY_UNIT.
        /// </summary>
        private static Dictionary<int, IList<DataRange>> GetWeekData(Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> data, DateTime dateTime2Display, GraphType graph, string highProperty, string lowProperty, out double highValue, out double lowValue)
        {
            return GetWeekData(data, dateTime2Display, graph, highProperty, lowProperty, out highValue, out lowValue, UnitType.EMPTY_UNIT);
        }

        /// <summary>
        /// Fills seven weekday slots, Sunday 0 to Saturday 6, with the readings between startDate
        /// and endDate, and also returns their highest and lowest values. Unlike GetDisplayData,
        /// this path needs a non-null data. A week that runs over New Year is read from the
        /// dictionaries of both years.
        /// </summary>
        private static Dictionary<int, IList<DataRange>> GetWeekData(Dictionary<int, SortedDictionary<DateTime, IList<HdpDataBase>>> data, DateTime dateTime2Display, GraphType graph, string highProperty, string lowProperty, out double maxValue, out double minValue, UnitType targetType)
        {
            ResetLastHdpData();

            // The weekly path takes the extremes from the readings it shows (the high values
            // alone when there is no low property), while the other graphs get 100 and 0 from the
            // caller overload.
            maxValue = Double.MinValue;
            minValue = Double.MaxValue;

            // May across 2 years
            DisplayInfo display = GetDisplayInfo(dateTime2Display, graph);
            DateTime startDate = display.StartDate;
            DateTime endDate = display.EndDate;
            int dayCount = display.DayCount;

            Dictionary<int, IList<DataRange>> dataList = new Dictionary<int, IList<DataRange>>();
            for (int i = 0; i < dayCount; i++)
            {
                dataList.Add(i, new List<DataRange>());
            }

            // A week within one year checks both bounds on every key of that year.
            if (startDate.Year == endDate.Year)
            {

                if (data.ContainsKey(startDate.Year))
                {
                    SortedDictionary<DateTime, IList<HdpDataBase>> yearlyData = data[startDate.Year];
                    foreach (var item in yearlyData)
                    {
                        if (item.Key >= startDate && item.Key <= endDate)
                        {
                            foreach (var subItem in item.Value)
                            {
                                DataRange curData = subItem.GetDataRange(highProperty, lowProperty, targetType);
                                // Subtracting two DayOfWeek values gives an int. startDate is a
                                // Sunday (0), so the index is the reading's weekday.
                                int targetIndex = item.Key.DayOfWeek - startDate.DayOfWeek;
                                dataList[targetIndex].Add(curData);
                                LastHdpData[targetIndex].Add(HdpUtility.NormalizeUnit(subItem));
                            }
                        }
                    }
                }
            }
            else
            {
                // Year of startDate
                if (data.ContainsKey(startDate.Year))
                {
                    SortedDictionary<DateTime, IList<HdpDataBase>> yearlyData = data[startDate.Year];
                    foreach (var item in yearlyData)
                    {
                        // Every key in the start year from startDate on lies inside the week,
                        // because the week ends in the next year.
                        if (item.Key >= startDate)
                        {
                            foreach (var subItem in item.Value)
                            {
                                DataRange curData = subItem.GetDataRange(highProperty, lowProperty, targetType);
                                int targetIndex = item.Key.DayOfWeek - startDate.DayOfWeek;
                                dataList[targetIndex].Add(curData);
                                LastHdpData[targetIndex].Add(HdpUtility.NormalizeUnit(subItem));
                            }
                        }
                    }
                }

                // Year of endDate
                if (data.ContainsKey(endDate.Year))
                {
                    SortedDictionary<DateTime, IList<HdpDataBase>> yearlyData = data[endDate.Year];
                    foreach (var item in yearlyData)
                    {
                        // Keys are sorted in ascending order, so the first key past endDate ends
                        // the scan of the end year.
                        if (item.Key > endDate)
                        {
                            break;
                        }

                        foreach (var subItem in item.Value)
                        {
                            DataRange curData = subItem.GetDataRange(highProperty, lowProperty, targetType);
                            // startDate stays the reference point, so days in the new year still
                            // map to their own weekday slots.
                            int targetIndex = item.Key.DayOfWeek - startDate.DayOfWeek;
                            dataList[targetIndex].Add(curData);
                            LastHdpData[targetIndex].Add(HdpUtility.NormalizeUnit(subItem));
                        }
                    }
                }
            }

            // Example: ranges with highs 130 and 120 and lows 80 and 75 give 130 and 75. With
            // lowProperty empty, the same ranges give 130 and 120.
            foreach (IList<DataRange> slot in dataList.Values)
            {
                foreach (DataRange range in slot)
                {
                    maxValue = Math.Max(maxValue, range.HighValue);
                    minValue = Math.Min(minValue, string.IsNullOrEmpty(lowProperty) ? range.HighValue : range.LowValue);
                }
            }
            // A week with no readings gets the same 100 and 0 as the other graphs.
            if (maxValue < minValue)
            {
                maxValue = 100;
                minValue = 0;
            }

            return dataList;
        }
    }
}
