// The blocks the native HDP stack hands over, in this program's own layout (the stack's header is
// not at hand).
//
// A device-data block (WM_COPYDATA's lpData, or the data pointer of the stack's callback):
//   int dwCmd (HdpConsts.HDP_UPDATE_*), then that command's entries:
//     BP_DATA, BW_DATA, GM_DATA, TM_DATA, HEART_RATE: int count, then count records of the kind
//       (NetBloodPressureRecord, NetBWRecord, NetGMRecord, NetTMRecord, NetHeartRateRecord);
//     CF_DATA: one NetCardioFitnessEx;  DEV_STATUS: nothing.
// An LE block (a request sent to the stack or its reply) is one NetLeDataEx; the command travels
// in wParam.
//
// Each type below is stored so:
//   a struct, and NetLeDataEx: as Marshal lays it out (LayoutKind.Sequential: the fields in
//     declaration order at their natural alignment, a bool as a 4-byte BOOL, byte[] as its
//     ByValArray bytes); an absTime is 8 BCD bytes, yy yy MM dd hh mm ss cc (HdpUtility.ToDateTime);
//   a class: its instance fields in declaration order, each by these rules, nothing between them;
//   an array or a List: an int count, then the items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace NativeAdapter
{
    /// <summary>
    /// A reading with its unit code and time.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NetItem
    {
        public double value;
        public int UnitCode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] absTime;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct NetBPValidFlag
    {
        public bool bloodPressure, pulseRate, measureStatus;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct NetBloodPressureRecord
    {
        public bool IsTemporaryData;
        public NetBPValidFlag ValidFlag;
        public double systolicVal, diastolicVal, meanVal;
        public int compNumUnitCode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] compNumAbsTime;
        public double pulseRate;
        public int pulseNumUnitCode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] pulseNumAbsTime;
        public ushort measureStatus;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] measureAbsTime;
        public bool BodyMoved, CuffNotFit, IrregularPulse, LessThanLowRateRange, ExceedUpperRateRange, IncorrectMeasuerPosition;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct NetBWValidFlag
    {
        public bool weight, height, BMI, bodyFat, BME, VF, PA, SMR, area, sexAge;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct NetBWItem
    {
        public double value;
        public int UnitCode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] AbsTime;
    }

    /// <summary>
    /// Skeletal muscle rate: four values under one unit and time.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NetBWSMR
    {
        public double value1, value2, value3, value4;
        public int UnitCode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] AbsTime;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct NetBWSexAge
    {
        public double sex, age;
        public int UnitCode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] AbsTime;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct NetBWRecord
    {
        public NetBWValidFlag ValidFlag;
        public NetBWItem BwWeight, BwHeight, BwBMI, BwBodyFat, BwBME, BwVF, BwPA;
        public NetBWSMR BwSMR;
        public NetBWItem BwArea;
        public NetBWSexAge BwSexAge;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct NetGMValidFlag
    {
        public bool BldGlucose, CtxtCarbo, CtxtExer, CtxtHealth, CtxtMeal, CtxtMedi, CtxtSampLoc, CtxtTester, DevStatus;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct NetExercise
    {
        public double distance;
        public int UnitCode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] absTime;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct NetDevStatus
    {
        public ushort Value;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct NetGMRecord
    {
        public NetGMValidFlag ValidFlag;
        public NetItem BloodGlucose, ContextCarbo;
        public NetExercise ContextExercise;
        public ushort ContextHealthValue;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] ContextHealthAbsTime;
        public ushort ContextMealValue;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] ContextMealAbsTime;
        public NetItem ContextMedication;
        public ushort ContextSampLocValue;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] ContextSampLocAbsTime;
        public ushort ContextTesterValue;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] ContextTesterAbsTime;
        public NetDevStatus DevStatusValue;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] DevStatAbsTime;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct NetTMItem
    {
        public NetItem TempData;
        public int TempType;
    }

    public class NetTMRecord
    {
        public bool IsTemporaryData;
        public List<NetTMItem> DataList;
    }

    public class NetHeartRateRecord
    {
        public int heartRateValue;
        public double energyExpended;
        public int sensorLocation, contactStatus;
        public List<ushort> intervalList;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct NetCFValidFlag
    {
        public bool ActIntensity, ActTime, ProgramId, AltGain, AltLoss, Alt, Dist, DistStep, AscTimeDist, DscTimeDist,
            Latitude, Longitude, Slopes, Speed, Cadence, Incline, HR, MaxUserHR, Power, Rsist, StrideLen, BrthRate,
            EnergyEpd, CalIngest, SPAThreshold, BodyWeight, Height, Age, ValidSteps, FatBurning, GroupSteps;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct NetActivityTime
    {
        public double activeTime;
        public int UnitCode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] absTime;
    }

    public class NetProgramIdentifier
    {
        public byte[] programName;
        public byte[] absTime;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct NetTimeDistance
    {
        public double distance, ascentTime;
        public int UnitCode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] absTime;
    }

    public class NetGroupSteps
    {
        public byte[] absTime;
        public double[] valueArray;
        public int UnitCode;
    }

    /// <summary>
    /// One set of cardio fitness readings; validFlags tells which of them the device sent.
    /// </summary>
    public class NetCFData
    {
        public NetCFValidFlag validFlags;
        public NetItem ActivityIntensity;
        public NetActivityTime ActivityTime;
        public NetProgramIdentifier ProgramIdentifier;
        public NetItem AltitudeGain, AltitudeLoss, Altitude, Distance, DistanceStep;
        public NetTimeDistance AscentTimeDistance, DescentTimeDistance;
        public NetItem Latitude, Longitude, Slopes, Speed, Cadence, Incline, HeartRate, MaxUserHeartRate, Power,
            Resistance, StrideLength, BreathingRate, EnergyExpended, CaloriesIngested, SusPhysActThreshold,
            BodyWeight, Height, Age, ValidSteps, FatBurning;
        public NetGroupSteps GroupSteps;
    }

    public class NetSubSessionData
    {
        public ushort handle, activity;
        public byte[] absTime;
        public double duration;
        public NetCFData CFData;
    }

    /// <summary>
    /// A session: its own record in Value, then its sub-sessions. The indexer gives null past the
    /// last one.
    /// </summary>
    public class NetSessionData
    {
        public const int MaxSubSessionCount = 16;

        public NetSubSessionData Value;
        public List<NetSubSessionData> SubSessions;

        public NetSubSessionData this[int index]
        {
            get { return index < SubSessions.Count ? SubSessions[index] : null; }
        }
    }

    /// <summary>
    /// A pedometer's upload. Past the last session the indexer gives an empty session (Value null).
    /// </summary>
    public class NetCardioFitnessEx
    {
        public const int MaxSessionCount = 16;

        public ushort personId;
        public List<NetSessionData> Sessions;

        public NetSessionData this[int index]
        {
            get { return index < Sessions.Count ? Sessions[index] : new NetSessionData(); }
        }
    }

    /// <summary>
    /// The records of one kind in a block.
    /// </summary>
    public class NetEntries<T> : List<T>
    {
        public int entryCount
        {
            get { return Count; }
        }
    }

    /// <summary>
    /// A device-data block; only the kind named by dwCmd is filled.
    /// </summary>
    public class Phd_UI_I_EX
    {
        public int dwCmd;
        public NetEntries<NetBloodPressureRecord> BloodPressure;
        public NetEntries<NetBWRecord> BodyWeight;
        public NetEntries<NetTMRecord> Thermometer;
        public NetEntries<NetHeartRateRecord> HeartRate;
        public NetEntries<NetGMRecord> GlucoseMeter;
        public NetCardioFitnessEx CardioFitness;

        public void FromDataBlock(IntPtr block)
        {
            BlockReader reader = new BlockReader(block);
            dwCmd = reader.Read<int>();
            switch (dwCmd)
            {
                case HdpConsts.HDP_UPDATE_BP_DATA:
                    BloodPressure = reader.Read<NetEntries<NetBloodPressureRecord>>();
                    break;
                case HdpConsts.HDP_UPDATE_BW_DATA:
                    BodyWeight = reader.Read<NetEntries<NetBWRecord>>();
                    break;
                case HdpConsts.HDP_UPDATE_TM_DATA:
                    Thermometer = reader.Read<NetEntries<NetTMRecord>>();
                    break;
                case HdpConsts.HDP_UPDATE_HEART_RATE:
                    HeartRate = reader.Read<NetEntries<NetHeartRateRecord>>();
                    break;
                case HdpConsts.HDP_UPDATE_GM_DATA:
                    GlucoseMeter = reader.Read<NetEntries<NetGMRecord>>();
                    break;
                case HdpConsts.HDP_UPDATE_CF_DATA:
                    CardioFitness = reader.Read<NetCardioFitnessEx>();
                    break;
            }
        }
    }

    /// <summary>
    /// An LE setting sent to the stack, or the stack's reply: an interval value, its range, and
    /// whether the command succeeded.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class NetLeDataEx
    {
        public int value, lowValue, highValue;
        public bool StateCode;

        public void FromDataBlock(IntPtr block)
        {
            Marshal.PtrToStructure(block, this);
        }
    }

    /// <summary>
    /// Reads a block by the rules at the top of this file, moving on past what it has read.
    /// </summary>
    internal class BlockReader
    {
        private IntPtr position;

        public BlockReader(IntPtr block)
        {
            position = block;
        }

        public T Read<T>()
        {
            return (T)Read(typeof(T));
        }

        private object Read(Type type)
        {
            if (type.IsValueType)
            {
                object value = Marshal.PtrToStructure(position, type);
                position += Marshal.SizeOf(type);
                return value;
            }
            if (type.IsArray || typeof(IList).IsAssignableFrom(type))
            {
                int count = Read<int>();
                Type itemType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                IList list = type.IsArray ? Array.CreateInstance(itemType, count) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < count; i++)
                {
                    if (type.IsArray)
                    {
                        list[i] = Read(itemType);
                    }
                    else
                    {
                        list.Add(Read(itemType));
                    }
                }
                return list;
            }
            object record = Activator.CreateInstance(type);
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance).OrderBy(f => f.MetadataToken))
            {
                field.SetValue(record, Read(field.FieldType));
            }
            return record;
        }
    }
}
