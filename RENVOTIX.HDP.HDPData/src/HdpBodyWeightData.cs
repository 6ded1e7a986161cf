/*
 * Holds one body composition reading as fourteen double measures and eleven int unit codes. Each
 * measure has its own unit code, except that the four SmrV values share SmrValueUnit. The
 * constructor calls Reset, so every value starts at its type's MinValue, and a field no parser
 * fills can be told apart from a real 0.
 */
namespace RENVOTIX.HDP.HDPData
{
    public class HdpBodyWeightData : HdpDataBase
    {
        public double Weight { get; set; }
        public double Height { get; set; }
        public double MassIndex { get; set; }
        public double BodyFat { get; set; }
        public double BodyMetaEng { get; set; }
        public double VisceralFat { get; set; }
        public double PhysicalAge { get; set; }
        public double SmrV1 { get; set; }
        public double SmrV2 { get; set; }
        public double SmrV3 { get; set; }
        public double SmrV4 { get; set; }
        public double AreaCode { get; set; }
        public double Sex { get; set; }
        public double Age { get; set; }
       
        public int WeightUnit { get; set; }
        public int HeightUnit { get; set; }
        public int MassIndexUnit { get; set; }
        public int BodyFatUnit { get; set; }
        public int BodyMetaEngUnit { get; set; }
        public int VisceralFatUnit { get; set; }
        public int PhysicalAgeUnit { get; set; }
        public int SmrValueUnit { get; set; }
        public int AreaCodeUnit { get; set; }
        public int SexUnit { get; set; }
        public int AgeUnit { get; set; }              

        public HdpBodyWeightData()
        {
            Reset();
        }

        /// <summary>
        /// A value still equal to double.MinValue, or int.MinValue for a unit, was never set. Code
        /// that converts or displays these values should test for that first, or it will show a
        /// huge negative number.
        /// </summary>
        private void Reset()
        {
            Weight = double.MinValue;
            Height = double.MinValue;
            MassIndex = double.MinValue;
            BodyFat = double.MinValue;
            BodyMetaEng = double.MinValue;
            VisceralFat = double.MinValue;
            PhysicalAge = double.MinValue;
            SmrV1 = double.MinValue;
            SmrV2 = double.MinValue;
            SmrV3 = double.MinValue;
            SmrV4 = double.MinValue;
            AreaCode = double.MinValue;
            Sex = double.MinValue;
            Age = double.MinValue;

            WeightUnit = int.MinValue;
            HeightUnit = int.MinValue;
            MassIndexUnit = int.MinValue;
            BodyFatUnit = int.MinValue;
            BodyMetaEngUnit = int.MinValue;
            VisceralFatUnit = int.MinValue;
            PhysicalAgeUnit = int.MinValue;
            SmrValueUnit = int.MinValue;
            AreaCodeUnit = int.MinValue;
            SexUnit = int.MinValue;
            AgeUnit = int.MinValue; 

        }
    }
}
