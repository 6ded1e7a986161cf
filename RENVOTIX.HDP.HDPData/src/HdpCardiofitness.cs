/*
 * Defines the nested data of a cardio-fitness session. An HdpSessionData holds one
 * HdpSubSessionData for the whole session plus a list of further sub-sessions, and each
 * HdpSubSessionData wraps an HdpCFData with the measured values. The constructors create every
 * nested object and list, so the chain from a session down to its HdpCFData is non-null from the
 * start. Each double measure is paired with an int property of the same name plus "Unit", and
 * unset values hold MinValue.
 */
using System.Collections.Generic;

namespace RENVOTIX.HDP.HDPData
{
    /// <summary>
    /// One sample of cardio-fitness measures with their unit codes. HdpCardioFitnessEx.GetDataRange
    /// reads these properties by name through reflection, so renaming a measure or its Unit partner
    /// changes the names callers must pass.
    /// </summary>
    public class HdpCFData : HdpDataBase
    {
        /// <summary>
        /// GroupStepsValueList and ProgramId are set here because Reset does not touch them; they
        /// start as an empty list and an empty string rather than MinValue.
        /// </summary>
        public HdpCFData()
        {
            GroupStepsValueList = new List<double>();
            ProgramId = string.Empty;
            Reset();
        }
        public double ActiveTime { get; set; }
        public string ProgramId { get; set; }
        public double Speed { get; set; }
        public double Cadence { get; set; }
        public double Incline { get; set; }
        public double HeartRate { get; set; }
        public double Power { get; set; }
        public double Resistance { get; set; }
        public double BreathingRate { get; set; }
        public double StrideLengthValueType { get; set; }
        public double StrideLength { get; set; }
        public double MaxUserHeartRate { get; set; }
        public double AltitudeGain { get; set; }
        public double AltitudeLoss { get; set; }
        public double Altitude { get; set; }
        public double Distance { get; set; }
        public double DistanceStep { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Slopes { get; set; }
        public double EnergyExpended { get; set; }
        public double CaloriesIngested { get; set; }
        public double CarbohydrateIngested { get; set; }
        public double SusPhysActThreshold { get; set; }
        public double ActivityIntensity { get; set; }
        public double BodyWeight { get; set; }
        public double Height { get; set; }
        public double Age { get; set; }
        public double ValidSteps { get; set; }
        public double FatBurning { get; set; }
        /// <summary>
        /// Measures with an underscore keep it in their unit name as well; for example,
        /// AscentTimeDistance_Distance pairs with AscentTimeDistance_DistanceUnit, the name the
        /// reflection lookup builds.
        /// </summary>
        public double AscentTimeDistance_Distance { get; set; }
        public double AscentTimeDistance_AscentTime { get; set; }
        public double DescentTimeDistance_Distance { get; set; }
        public double DescentTimeDistance_AscentTime { get; set; }
        /// <summary>
        /// Holds any number of values that share the single GroupStepsValueUnit. Because it is a
        /// list, the double cast in GetDataRange fails for it and that call returns its defaults.
        /// </summary>
        public List<double> GroupStepsValueList { get; set; }

        /// <summary>
        /// Unit codes are NativeAdapter.UnitType values stored as int; GetDataRange casts them back
        /// to that enum before converting.
        /// </summary>
        public int ActiveTimeUnit { get; set; }
        public int SpeedUnit { get; set; }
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
        public int SlopesUnit { get; set; }
        public int EnergyExpendedUnit { get; set; }
        public int CaloriesIngestedUnit { get; set; }
        public int CarbohydrateIngestedUnit { get; set; }
        public int SusPhysActThresholdUnit { get; set; }
        public int ActivityIntensityUnit { get; set; }
        public int BodyWeightUnit { get; set; }
        public int HeightUnit { get; set; }
        public int AgeUnit { get; set; }
        public int ValidStepsUnit { get; set; }
        public int FatBurningUnit { get; set; }
        public int AscentTimeDistance_DistanceUnit { get; set; }
        public int AscentTimeDistance_AscentTimeUnit { get; set; }
        public int DescentTimeDistance_DistanceUnit { get; set; }
        public int DescentTimeDistance_AscentTimeUnit { get; set; }
        public int GroupStepsValueUnit { get; set; }

        /// <summary>
        /// Each double measure set here becomes double.MinValue and each unit code int.MinValue, so
        /// a value no parser filled can be told apart from a real 0 before it is converted or
        /// shown.
        /// </summary>
        private void Reset()
        {
            ActiveTime = double.MinValue;
            Speed = double.MinValue;
            Cadence = double.MinValue;
            Incline = double.MinValue;
            HeartRate = double.MinValue;
            Power = double.MinValue;
            Resistance = double.MinValue;
            BreathingRate = double.MinValue;
            StrideLengthValueType = double.MinValue;
            StrideLength = double.MinValue;
            MaxUserHeartRate = double.MinValue;
            AltitudeGain = double.MinValue;
            AltitudeLoss = double.MinValue;
            Altitude = double.MinValue;
            Distance = double.MinValue;
            DistanceStep = double.MinValue;
            Latitude = double.MinValue;
            Longitude = double.MinValue;
            Slopes = double.MinValue;
            EnergyExpended = double.MinValue;
            CaloriesIngested = double.MinValue;
            CarbohydrateIngested = double.MinValue;
            SusPhysActThreshold = double.MinValue;
            ActivityIntensity = double.MinValue;
            BodyWeight = double.MinValue;
            Height = double.MinValue;
            Age = double.MinValue;
            ValidSteps = double.MinValue;
            FatBurning = double.MinValue;
            AscentTimeDistance_Distance = double.MinValue;
            AscentTimeDistance_AscentTime = double.MinValue;
            DescentTimeDistance_Distance = double.MinValue;
            DescentTimeDistance_AscentTime = double.MinValue;
            ActiveTimeUnit = int.MinValue;
            SpeedUnit = int.MinValue;
            CadenceUnit = int.MinValue;
            InclineUnit = int.MinValue;
            HeartRateUnit = int.MinValue;
            PowerUnit = int.MinValue;
            ResistanceUnit = int.MinValue;
            BreathingRateUnit = int.MinValue;
            StrideLengthValueTypeUnit = int.MinValue;
            StrideLengthUnit = int.MinValue;
            MaxUserHeartRateUnit = int.MinValue;
            AltitudeGainUnit = int.MinValue;
            AltitudeLossUnit = int.MinValue;
            AltitudeUnit = int.MinValue;
            DistanceUnit = int.MinValue;
            DistanceStepUnit = int.MinValue;
            LatitudeUnit = int.MinValue;
            LongitudeUnit = int.MinValue;
            SlopesUnit = int.MinValue;
            EnergyExpendedUnit = int.MinValue;
            CaloriesIngestedUnit = int.MinValue;
            CarbohydrateIngestedUnit = int.MinValue;
            SusPhysActThresholdUnit = int.MinValue;
            ActivityIntensityUnit = int.MinValue;
            BodyWeightUnit = int.MinValue;
            HeightUnit = int.MinValue;
            AgeUnit = int.MinValue;
            ValidStepsUnit = int.MinValue;
            FatBurningUnit = int.MinValue;
            AscentTimeDistance_DistanceUnit = int.MinValue;
            AscentTimeDistance_AscentTimeUnit = int.MinValue;
            DescentTimeDistance_DistanceUnit = int.MinValue;
            DescentTimeDistance_AscentTimeUnit = int.MinValue;
        }
    }

    /// <summary>
    /// One sub-session: handle and activity as received, plus a duration and the HdpCFData recorded
    /// for it.
    /// </summary>
    public class HdpSubSessionData : HdpDataBase
    {
        /// <summary>
        /// data is created here, so GetDataRange can read sessionData.data without a null check.
        /// duration starts at double.MinValue, while handle and activity stay 0.
        /// </summary>
        public HdpSubSessionData()
        {
            data = new HdpCFData();
            Reset();
        }

        public ushort handle { get; set; }
        public ushort activity { get; set; }
        public double duration { get; set; }
        public HdpCFData data { get; set; }

        private void Reset()
        {
            duration = double.MinValue;
        }
    }

    /// <summary>
    /// A top-level session. sessionData carries the values for the session as a whole, and
    /// subSessionDataList holds any further sub-sessions; HdpCardioFitnessEx keeps a list of these
    /// and reads only the first one's sessionData.
    /// </summary>
    public class HdpSessionData : HdpDataBase
    {
        /// <summary>
        /// Both members are created here, so a new session already has an empty HdpSubSessionData
        /// and an empty list.
        /// </summary>
        public HdpSessionData()
        {
            sessionData = new HdpSubSessionData();
            subSessionDataList = new List<HdpSubSessionData>();
        }

        public HdpSubSessionData sessionData { get; set; }
        public List<HdpSubSessionData> subSessionDataList { get; set; }
    }
}
