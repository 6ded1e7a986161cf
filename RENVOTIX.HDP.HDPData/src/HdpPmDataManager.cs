/*
 * Parses a byte buffer into HdpCardioFitnessEx records one after another and files each record in
 * the inherited DataDict, keyed first by year and then by its full timestamp. GetDataType tags the
 * manager's contents as pedometer data.
 */
using System;
namespace RENVOTIX.HDP.HDPData
{
	/// <summary>
    /// Pedometer/physical activity monitor datas Manager
    /// </summary>
    public class HdpPmDataManager : HdpDataManager
    {
        public HdpPmDataManager()
        {
        }
        
        /// <summary>
        /// add/overwirte from buffer
        /// </summary>
        /// <param name="buffer"></param>
        protected override void AddItems(byte[] buffer)
        {
            int Offset = 0;
            // Each pass starts the next record where the previous one ended, since ParseBytes
            // returns the number of bytes it consumed.
            while (Offset < buffer.Length)
            {
                HdpCardioFitnessEx item = new HdpCardioFitnessEx();
                Offset += item.ParseBytes(buffer, Offset);

                //add/overwrite current data
                int tmpYear = item.dateTime.Year;
                DateTime tmpDate = item.dateTime;

                // A record whose timestamp is already present is appended to that timestamp's
                // list, so both records are kept rather than one replacing the other.
                if (DataDict.ContainsKey(tmpYear))
                {
                    if (DataDict[tmpYear].ContainsKey(tmpDate))
                        DataDict[tmpYear][tmpDate].Add(item);
                    else
                        DataDict[tmpYear].Add(tmpDate, new System.Collections.Generic.List<HdpDataBase> { item });
                }
                else
                    DataDict.Add(tmpYear, new System.Collections.Generic.SortedDictionary<DateTime, System.Collections.Generic.IList<HdpDataBase>> { { tmpDate, new System.Collections.Generic.List<HdpDataBase> { item } } });
            }
        }
        
        /// <summary>
        /// get data type
        /// </summary>
        /// <returns></returns>
        protected override DataType GetDataType()
        {
            return DataType.Pedometer;
        }
    }
}
