/*
 * Configures a single-graph chart whose vertical scale always starts at 0 and whose ceiling
 * doubles from 1000 up to 16000 to fit the readings. Init sets the shared lists, including letter
 * labels, and finally calls SetGraphRange. That call replaces the row count, range and label lists
 * with one-entry lists, so when Init returns the 0 to 100 range and the A to G labels are gone and
 * the axis reads 0 to 1000. PMValueList reads and replaces the reading dictionary of graph 0.
 */
using System.Collections.Generic;
using RENVOTIX.HDP.HDPData;

namespace RENVOTIX.HDP.CustomControls
{
    public class HdpPmControl : HdpControl
    {
        public HdpPmControl()
        {
        }

        protected override void Init()
        {
            FontSize = 12;
            MarginLeft = 40;
            GraphCount = 1;
            ColumnCount = 31;
            RowCountList = new List<int> { 5, 5, 2 };

            GraphPortion = new List<double> { 1d, 0.2, 0.2 };
            VSpaceList = new List<int> { 18, 18 };

            ValueDictList = new List<Dictionary<int, IList<DataRange>>>(GraphCount);
            for (int i = 0; i < GraphCount; i++)
            {
                ValueDictList.Add(new Dictionary<int, IList<DataRange>>());
            }

            VCoordinatesList = new List<List<string>>();

            List<string> vCoordinates1 = new List<string>
            {
                "A",
                "B",
                "C",
                "D",
                "E",
                "F",
                "G"
            };

            List<string> vCoordinates2 = new List<string>
            {
                "1",
                "2",
                "3",
                "4",
                "5",
                "6",
                "7"
            };

            List<string> vCoordinates3 = new List<string>
            {
                "I",
                "II",
                "III",
                "IV"
            };
            VCoordinatesList.Add(vCoordinates1);
            VCoordinatesList.Add(vCoordinates2);

            LowValueList = new List<double> { 0d, 0d, 0d };
            HighValueList = new List<double> { 100d, 100d, 100d };
            // This call must come last because it discards the lists assigned above. If it ran
            // earlier, those assignments would bring back the three-entry lists and the letter
            // labels.
            SetGraphRange(0, 100d, 0d);
        }

        public Dictionary<int, IList<DataRange>> PMValueList
        {
            get { return ValueDictList[0]; }
            set { ValueDictList[0] = value; }
        }

        /// <summary>
        /// Only highValue is read. graphIndex and lowValue are ignored, and the floor is always 0.
        /// The ceiling is the first of 1000, 2000, 4000 and 8000 that is at or above highValue,
        /// otherwise 16000.
        /// </summary>
        protected override void SetGraphRange(int graphIndex, double highValue, double lowValue)
        {
            if (highValue <= 1000)
            {
                RowCountList = new List<int> { 10 };
                LowValueList = new List<double> { 0 };
                HighValueList = new List<double> { 1000 };
            }
            else if (highValue <= 2000)
            {
                RowCountList = new List<int> { 10 };
                LowValueList = new List<double> { 0 };
                HighValueList = new List<double> { 2000 };
            }
            else if (highValue <= 4000)
            {
                RowCountList = new List<int> { 10 };
                LowValueList = new List<double> { 0 };
                HighValueList = new List<double> { 4000 };
            }
            else if (highValue <= 8000)
            {
                RowCountList = new List<int> { 10 };
                LowValueList = new List<double> { 0 };
                HighValueList = new List<double> { 8000 };
            }
            else
            {
                RowCountList = new List<int> { 10 };
                LowValueList = new List<double> { 0 };
                HighValueList = new List<double> { 16000 };
            }

            List<string> vCoordinates = new List<string>();
            // For example, a ceiling of 2000 gives (2000 + 1) / 10 = 200, so the labels are 0,
            // 200, ... 2000. Integer division drops the +1.
            int span = ((int)(HighValueList[0] - LowValueList[0]) + 1) / RowCountList[0];
            int runningCount = 0;

            int maxItemLen = 0;
            for (int i = 0; i <= RowCountList[0]; i++)
            {
                // The label is the running offset alone. It equals the axis value because every
                // branch sets the floor to 0.
                string s = runningCount.ToString();
                if (s.Length > maxItemLen)
                {
                    maxItemLen = s.Length;
                }
                vCoordinates.Add(s);
                runningCount += span;
            }

            for (int i = 0; i < vCoordinates.Count; i++)
            {
                // Each label gets two spaces per missing digit, so beside "2000" the label "200"
                // grows to 5 characters and "0" grows to 7.
                vCoordinates[i] = vCoordinates[i].PadLeft((maxItemLen - vCoordinates[i].Length) * 2 + vCoordinates[i].Length, ' ');
            }
            VCoordinatesList = new List<List<string>> { vCoordinates };
        }
    }
}
