/*
 * Holds one blood pressure reading as double and int properties, with measurement flags packed one
 * per decimal digit of LeMeasureStatus. The constructor sets the readings and units to MinValue
 * sentinels so that IsFullData can tell a reading that was never filled in from a real one.
 */
using System;

namespace RENVOTIX.HDP.HDPData
{
    public class HdpBloodPressureData : HdpDataBase
    {
        /// <summary>
        /// This is a public field, not a property, so the base class's reflection-based Serialize,
        /// GetBytes and ParseBytes never read or write it.
        /// </summary>
        public bool IsTemporaryData = false;
        public double HighValue { get; set; }
        public double LowValue { get; set; }
        public double PulseValue { get; set; }
        public double MeasureStatus { get; set; }
        public double MeanValue { get; set; }

        public int BloodPressureUnit { get; set; }
        public int PulseValueUnit { get; set; }

        /// <summary>
        /// Each flag owns one decimal place, and a nonzero digit there sets it. For LeMeasureStatus
        /// 101: 101 % 10 = 1 sets BodyMoved, 101 % 100 = 1 is below 10 so CuffNotFit is clear, and
        /// 101 % 1000 = 101 sets IrregularPulse.
        /// </summary>
        public const int BodyMoved_1 = 1;
        public const int CuffNotFit_2 = 10;
        public const int IrregularPulse_3 = 100;
        public const int LowPulseRate_4 = 1000;
        public const int HighPulseRate_5 = 10000;
        public const int IncorrectPos_6 = 100000;
        public int LeMeasureStatus { get; set; }


        public bool BodyMoved() { return LeMeasureStatus % CuffNotFit_2 >= BodyMoved_1; }
        public bool CuffNotFit() { return LeMeasureStatus % IrregularPulse_3 >= CuffNotFit_2; }
        public bool IrregularPulse() { return LeMeasureStatus % LowPulseRate_4 >= IrregularPulse_3; }
        public bool LowPulseRate() { return LeMeasureStatus % HighPulseRate_5 >= LowPulseRate_4; }
        public bool HighPulseRate() { return LeMeasureStatus % IncorrectPos_6 >= HighPulseRate_5; }
        public bool IncorrectMeasurePos() { return LeMeasureStatus % (IncorrectPos_6 * 10) >= IncorrectPos_6; }

        public bool IsFullData() {
            // double.MinValue lies far below Int32.MinValue, so a value still holding the Reset
            // sentinel fails this test.
            return HighValue > Int32.MinValue && PulseValue > Int32.MinValue;
        }
        public HdpBloodPressureData()
        {
            Reset();
        }
        private void Reset()
        {
            HighValue = double.MinValue;
            LowValue = double.MinValue;
            PulseValue = double.MinValue;
            MeasureStatus = double.MinValue;
            MeanValue = double.MinValue;

            BloodPressureUnit = int.MinValue;
            PulseValueUnit = int.MinValue;
            IsTemporaryData = false;
        }
    }
}
