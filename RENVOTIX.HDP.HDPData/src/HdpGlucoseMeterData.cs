/*
 * Holds one glucose-meter reading by extending HdpDataBase with measured values, their unit codes
 * and context codes. The constructor calls Reset, which sets every double value and every unit
 * code to its type's minimum. Because of this, a real reading of zero stays distinguishable from a
 * value that was never filled in.
 */
using System;

namespace RENVOTIX.HDP.HDPData
{
    public class HdpGlucoseMeterData : HdpDataBase
    {
        public HdpGlucoseMeterData()
        {
            Reset();
        }

        private void Reset()
        {
            BloodGlucose = Double.MinValue;
            HbA1c = Double.MinValue;
            ContextExercise = Double.MinValue;
            ContextMedication = Double.MinValue;
            ContextCarbo = Double.MinValue;

            BloodGlucoseUnit = Int32.MinValue;
            HbA1cUnit = Int32.MinValue;
            ContextExerciseUnit = Int32.MinValue;
            ContextMedicationUnit = Int32.MinValue;
            ContextCarboUnit = Int32.MinValue;
        }

        public double BloodGlucose { get; set; }
        public double HbA1c { get; set; }
        public double ContextExercise { get; set; }
        public double ContextMedication { get; set; }
        public double ContextCarbo { get; set; }
        /// <summary>
        /// Reset does not touch DevStatus or the ContextMeal through ContextHealth codes, so they
        /// start at zero.
        /// </summary>
        public ushort DevStatus { get; set; }
        public Int32 ContextMeal { get; set; }
        public Int32 ContextSampLoc { get; set; }
        public Int32 ContextTester { get; set; }
        public Int32 ContextHealth { get; set; }

        public Int32 BloodGlucoseUnit { get; set; }
        public Int32 HbA1cUnit { get; set; }
        public Int32 ContextExerciseUnit { get; set; }
        public Int32 ContextMedicationUnit { get; set; }
        public Int32 ContextCarboUnit { get; set; }
    }
}
