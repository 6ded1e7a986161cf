/*
 * Parses a byte buffer of blood pressure records and files them into DataDict, first by year and
 * then by exact time stamp. A new record is merged into a lone existing record that has the same
 * time.
 */
using System.Collections.Generic;

namespace RENVOTIX.HDP.HDPData
{
    public class HdpBpDataManager : HdpDataManager
    {
        public HdpBpDataManager()
            :base()
        {
        }

        protected override void AddItems(byte[] buffer)
        {
            int pos = 0;

            while (pos < buffer.Length)
            {
                // fill common data
                HdpBloodPressureData item = new HdpBloodPressureData();
                // ParseBytes returns how many bytes the record used, and the loop advances only by
                // that amount, so each record must consume at least one byte for the loop to end.
                pos += item.ParseBytes(buffer, pos);

                int year = item.dateTime.Year;
                System.DateTime dt = item.dateTime;

                //add to dict
                if (DataDict.ContainsKey(year))
                {
                    if (DataDict[year].ContainsKey(dt))
                    {
                        // With exactly one record at that time, the new record is merged into it
                        // through HdpUtility.MergeToBloodPressureData; only a list that already
                        // holds two or more records grows.
                        if (DataDict[year][dt].Count == 1)
                        {
                            HdpUtility.MergeToBloodPressureData( DataDict[year][dt][0] as HdpBloodPressureData,item);
                        }
                        else
                        {
                            DataDict[year][dt].Add(item);
                        }
                    }
                    else
                    {
                        DataDict[year].Add(dt, new List<HdpDataBase> { item });
                    }
                }
                else
                {
                    // The first record of a new year starts that year's SortedDictionary, which
                    // keeps its time stamps in ascending order.
                    DataDict.Add(year,new SortedDictionary<System.DateTime, System.Collections.Generic.IList<HdpDataBase>> { [dt] = new List<HdpDataBase> { item } });
                }

            }
        }

        protected override DataType GetDataType()
        {
            return DataType.BloodPressure;
        }
    }
}
