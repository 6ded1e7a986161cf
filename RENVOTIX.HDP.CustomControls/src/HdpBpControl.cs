/*
 * Configures a two-graph chart, blood pressure at index 0 and pulse at index 1, and rescales
 * either graph to fit its readings. Init fills the shared per-graph lists with fixed starting
 * scales. SetGraphRange rounds a reading range out to preset floor and ceiling values, asks
 * GetRowCount for a row count, then rebuilds that graph's labels. The public properties read and
 * write slots of those same lists, so the next SetGraphRange for that index replaces any range set
 * through them.
 */
using System.Collections.Generic;
using RENVOTIX.HDP.HDPData;

namespace RENVOTIX.HDP.CustomControls
{
    public class HdpBpControl : HdpControl
    {
        public HdpBpControl()
        {
        }

        /// <summary>
        /// Every list here is indexed by graph number. The label strings are padded with two spaces
        /// per missing digit, the same way SetGraphRange pads the labels it builds.
        /// </summary>
        protected override void Init()
        {
            FontSize = 12;
            GraphCount = 2;
            ColumnCount = 31;
            RowCountList = new List<int> { 7, 6, 2 };

            GraphPortion = new List<double> { 0.6, 0.4, 0.2 };
            VSpaceList = new List<int> { 18, 18 };

            // Holds one empty reading dictionary per graph, so BPValueList and PulseValueList can
            // use indexes 0 and 1 at once.
            ValueDictList = new List<Dictionary<int, IList<DataRange>>>(GraphCount);
            for (int i = 0; i < GraphCount; i++)
            {
                ValueDictList.Add(new Dictionary<int, IList<DataRange>>());
            }
            VCoordinatesList = new List<List<string>>() { new List<string> {"  40","  60", "  80", "100", "120", "140", "160", "180" }, new List<string>
                {"  40","  60", "  80", "100", "120","140", "160"}};

            LowValueList = new List<double> { 40d, 40d, 0d };
            HighValueList = new List<double> { 180d, 160d, 100d };
        }

        /// <summary>
        /// For example, highValue 150 and lowValue 70 give a ceiling of 180 and a floor of 60.
        /// GetRowCount(181, 60) sees a range of 121, and 121 / 20 gives 6 rows. The step is then
        /// 121 / 6 = 20, so the labels run 60, 80, ... 180.
        /// </summary>
        protected override void SetGraphRange(int graph, double highValue, double lowValue)
        {

            if (highValue <= 40)
            {
                HighValueList[graph] = 40;
            }
            else if (highValue <= 60)
            {
                HighValueList[graph] = 60;
            }
            else if (highValue <= 120)
            {
                HighValueList[graph] = 120;
            }
            else if (highValue <= 180)
            {
                HighValueList[graph] = 180;
            }
            else if (highValue <= 240)
            {
                HighValueList[graph] = 240;
            }
            else
            {
                HighValueList[graph] = 300;
            }

            // The floor is capped at 80 however high the readings sit.
            if (lowValue >= 80)
            {
                LowValueList[graph] = 80;
            }
            else if (lowValue >= 60)
            {
                LowValueList[graph] = 60;
            }
            else if (lowValue >= 40)
            {
                LowValueList[graph] = 40;
            }
            else  if (lowValue>=20)
            {
                LowValueList[graph] = 20;
            }
            else
           {
                LowValueList[graph] = 0;
           }
            // Readings all at 40 or all at 60 give the same floor and ceiling; the floor then
            // steps down by 20 so the graph keeps a range.
            if (LowValueList[graph] >= HighValueList[graph])
            {
                LowValueList[graph] -= 20;
            }
            List<string> vCoordinates = new List<string>();

            RowCountList[graph] = GetRowCount((int)HighValueList[graph] + 1, (int)LowValueList[graph]);
            // The step uses integer division. With a ceiling of 40 and a floor of 20, GetRowCount
            // falls back to 10 rows and the step is 21 / 10 = 2.
            int span = ((int)(HighValueList[graph] - LowValueList[graph]) + 1) / RowCountList[graph];
            int runningCount = 0;
            int maxItemLen = 0;
            // The bound is inclusive, so there are RowCount + 1 labels, one per row line, starting
            // at the floor.
            for (int i = 0; i <= RowCountList[graph]; i++)
            {
                string s = (LowValueList[graph] + runningCount).ToString();
                vCoordinates.Add(s);
                if (s.Length > maxItemLen)
                {
                    maxItemLen = s.Length;
                }
                runningCount += span;
            }

            // Each label gets two spaces for each digit it lacks against the longest, so "60"
            // becomes "  60" beside "180".
            for (int i = 0; i < vCoordinates.Count; i++)
            {
                vCoordinates[i] = vCoordinates[i].PadLeft((maxItemLen - vCoordinates[i].Length) * 2 + vCoordinates[i].Length, ' ');
            }

            VCoordinatesList[graph] = vCoordinates;
        }

        /// <summary>
        /// Tries steps of 20, 10 and 5 in that order and returns the first quotient between 5 and
        /// 15. The caller passes the ceiling plus one as high.
        /// </summary>
        private int GetRowCount(int high, int low)
        {
            int range = high - low;
            List<int> steps = new List<int> { 20, 10, 5 };
            foreach (int step in steps)
            {
                int result = range / step;
                if (result >= 5 && result <= 15)
                {
                    return result;
                }
            }
            // This is reached when no step fits, as with a range of 21, whose quotients are 1, 2
            // and 4.
            return 10;
        }

        /// <summary>
        /// The pulse properties use index 1 of the range lists and the BP properties use index 0,
        /// in the same order as Init.
        /// </summary>
        public double PulseMinValue
        {
            get { return LowValueList[1]; }
            set { LowValueList[1] = value; }
        }

        public double PulseMaxValue
        {
            get { return HighValueList[1]; }
            set { HighValueList[1] = value; }
        }


        public double BPMaxValue
        {
            get { return HighValueList[0]; }
            set { HighValueList[0] = value; }
        }

        public double BPMinValue
        {
            get { return LowValueList[0]; }
            set { LowValueList[0] = value; }
        }

        public Dictionary<int, IList<DataRange>> BPValueList
        {
            get { return ValueDictList[0]; }
            set { ValueDictList[0] = value; }
        }

        public Dictionary<int, IList<DataRange>> PulseValueList
        {
            get { return ValueDictList[1]; }
            set { ValueDictList[1] = value; }
        }

    }
}
