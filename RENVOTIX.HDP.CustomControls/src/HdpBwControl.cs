using System.Collections.Generic;
using RENVOTIX.HDP.HDPData;

namespace RENVOTIX.HDP.CustomControls
{
    /// <summary>
    /// Single graph over 31 columns. The range starts at 0, and its ceiling doubles from 100 up to
    /// 800 to fit the highest reading, so weights in lb fit as well as in kg.
    /// </summary>
    public class HdpBwControl : HdpControl
    {
        public HdpBwControl()
        {
        }

        protected override void Init()
        {
            FontSize = 12;
            GraphCount = 1;
            ColumnCount = 31;

            GraphPortion = new List<double> { 1d };
            VSpaceList = new List<int> { 18, 18 };

            ValueDictList = new List<Dictionary<int, IList<DataRange>>>(GraphCount);
            for (int i = 0; i < GraphCount; i++)
            {
                ValueDictList.Add(new Dictionary<int, IList<DataRange>>());
            }

            // A high of 100 selects the 0 to 100 scale, which also sets the rows and labels.
            SetGraphRange(0, 100d, 0d);
        }

        /// <summary>
        /// Values for the single graph. Setting this replaces the whole dictionary.
        /// </summary>
        public Dictionary<int, IList<DataRange>> BWValueList
        {
            get { return ValueDictList[0]; }
            set { ValueDictList[0] = value; }
        }

        /// <summary>
        /// graphIndex and lowValue do not change the result: 10 rows from 0 to a ceiling of 100,
        /// 200, 400 or 800.
        /// </summary>
        protected override void SetGraphRange(int graphIndex, double highValue, double lowValue)
        {
            double ceiling = 100;
            while (ceiling < highValue && ceiling < 800)
            {
                ceiling *= 2;
            }
            RowCountList = new List<int> { 10 };
            LowValueList = new List<double> { 0 };
            HighValueList = new List<double> { ceiling };

            // Labels step by a tenth of the ceiling: 0, 10, ..., 100 up to 0, 80, ..., 800.
            List<string> vCoordinates = new List<string>();
            int span = (int)ceiling / 10;
            int maxItemLen = (span * 10).ToString().Length;
            for (int i = 0; i <= 10; i++)
            {
                string s = (span * i).ToString();
                // Each missing digit becomes two spaces, as HdpPmControl pads its labels.
                vCoordinates.Add(s.PadLeft((maxItemLen - s.Length) * 2 + s.Length, ' '));
            }
            VCoordinatesList = new List<List<string>> { vCoordinates };
        }
    }
}
