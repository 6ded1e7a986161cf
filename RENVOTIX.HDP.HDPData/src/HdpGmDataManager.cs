/*
 * Parses a byte buffer of glucose meter records and files them into DataDict by year and exact
 * time stamp. Unlike the blood pressure manager, it never merges: every record at an existing time
 * is appended, so readings that share a time stamp all stay in the list.
 */
using System;
using System.Collections.Generic;

namespace RENVOTIX.HDP.HDPData
{
    public class HdpGmDataManager : HdpDataManager
    {
        public HdpGmDataManager()
            : base()
        {
        }
 
        protected override void AddItems(byte[] buffer)
        {
            int pos = 0;

            while (pos < buffer.Length)
            {
                // fill common data
                HdpGlucoseMeterData item = new HdpGlucoseMeterData();
                // Advances by the byte count ParseBytes reports, so each record must consume at
                // least one byte for the loop to reach the end of the buffer.
                pos += item.ParseBytes(buffer, pos);
                
                int year = item.dateTime.Year;
                System.DateTime dt = item.dateTime;

                //add to dict
                if (DataDict.ContainsKey(year))
                {
                    if (DataDict[year].ContainsKey(dt))
                    {
                        DataDict[year][dt].Add(item);
                    }
                    else
                    {
                        DataDict[year].Add(dt,new List<HdpDataBase> { item });
                    }
                }
                else
                {
                    DataDict.Add(year, new SortedDictionary<DateTime, System.Collections.Generic.IList<HdpDataBase>> { [dt] = new List<HdpDataBase> { item } });
                }

            }
        }

        protected override DataType GetDataType()
        {
           return DataType.GlucoseMeter;
        }
    }
}
