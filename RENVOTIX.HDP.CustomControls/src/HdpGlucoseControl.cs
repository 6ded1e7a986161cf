/*
 * Sets up a single-graph glucose chart whose vertical scale is one of two fixed presets. Init
 * fills the shared lists and then calls SetGraphRange. That call replaces the row count, range and
 * label lists outright, so the 0 to 120 range set just before it does not survive Init. Init sets
 * neither RowCountList nor VCoordinatesList itself, and the closing call supplies both.
 */
using System.Collections.Generic;
using RENVOTIX.HDP.HDPData;

namespace RENVOTIX.HDP.CustomControls
{
    public class HdpGlucoseControl : HdpControl
    {
        public HdpGlucoseControl()
        {
        }

        protected override void Init()
        {
            FontSize = 12;
            GraphCount = 1;
            ColumnCount = 31;

          
            
            GraphPortion = new List<double> { 1d};
            VSpaceList = new List<int> { 18, 18 };

           

            ValueDictList = new List<Dictionary<int, IList<DataRange>>>(GraphCount);
            for (int i = 0; i < GraphCount; i++)
            {
                ValueDictList.Add(new Dictionary<int, IList<DataRange>>());
            }


            LowValueList = new List<double> { 0 };
            HighValueList = new List<double> { 120};
          
            SetGraphRange(0, 100d, 0d);
        }

        /// <summary>
        /// Only highValue picks the preset, and graphIndex and lowValue are ignored. Each branch
        /// assigns new one-entry lists. At or below 10 the axis runs from 3 to 7 in 8 rows of 0.5.
        /// Above 10 it runs from 75 to 125 in 10 rows of 5.
        /// </summary>
        protected override void SetGraphRange(int graphIndex, double highValue, double lowValue)
        {
            if (highValue <= 10 )
            {
                RowCountList = new List<int> {  8};
                LowValueList = new List<double> { 3 };
                HighValueList = new List<double> { 7 };
                VCoordinatesList = new List<List<string>>() {new List<string> { "3.0","3.5","4.0","4.5","5.0","5.5","6.0","6.5","7.0"} };
            
            }
            else
            {
                RowCountList = new List<int> {  10 };
                LowValueList = new List<double> { 75 };
                HighValueList = new List<double> {125};
                VCoordinatesList = new List<List<string>>() {new List<string> {" 75"," 80"," 85"," 90"," 95","100","105","110","115","120","125"} };
            
            }

            

        }
        
        #region Glucose
        /// <summary>
        /// Holds the readings for the only graph, index 0.
        /// </summary>
        public Dictionary<int, IList<DataRange>> GlucoseValueList
        {
            get
            {
                return ValueDictList[0];
            }
            set
            {
                ValueDictList[0] = value;
            }
        }

        #endregion
    }
}
