/*
 * Configures a single-graph chart with a fixed 0 to 100 vertical scale, set once in Init. The
 * class does not override SetGraphRange, so nothing in this class rescales it. The range, row and
 * portion lists carry three entries each while GraphCount is 1. BWValueList reads and replaces the
 * reading dictionary at index 0.
 */
using System.Collections.Generic;
using RENVOTIX.HDP.HDPData;

namespace RENVOTIX.HDP.CustomControls
{
    public class HdpHrControl : HdpControl
    {
        public HdpHrControl()
        {
        }

        protected override void Init()
        {
            FontSize = 12;
            GraphCount = 1;
            ColumnCount = 31;
            // Five rows on the 0 to 100 range give the 20-unit steps marked by the six labels of
            // vCoordinates1.
            RowCountList = new List<int> { 5, 5, 2 };

            GraphPortion = new List<double> { 1d, 0.2, 0.2 };
            VSpaceList = new List<int> { 18, 18 };

            // The loop creates GraphCount entries, so only index 0 exists for BWValueList.
            ValueDictList = new List<Dictionary<int, IList<DataRange>>>(GraphCount);
            for (int i = 0; i < GraphCount; i++)
            {
                ValueDictList.Add(new Dictionary<int, IList<DataRange>>());
            }

            VCoordinatesList = new List<List<string>>();

            // One label per row line of the 0 to 100 scale, padded as HdpBpControl pads its own.
            List<string> vCoordinates1 = new List<string>
                                  {
                                      "    0",
                                      "  20",
                                      "  40",
                                      "  60",
                                      "  80",
                                      "100"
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
            // Label lists are stored by graph index, so vCoordinates1 belongs to graph 0.
            VCoordinatesList.Add(vCoordinates1);
            VCoordinatesList.Add(vCoordinates2);

            LowValueList = new List<double> { 0d, 0d, 0d };
            HighValueList = new List<double> { 100d, 100d, 100d };
        }

        public Dictionary<int, IList<DataRange>> BWValueList
        {
            get { return ValueDictList[0]; }
            set { ValueDictList[0] = value; }
        }

    }
}
