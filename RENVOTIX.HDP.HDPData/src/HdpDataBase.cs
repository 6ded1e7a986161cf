/*
 * Gives derived data classes reflection-driven serialization in two forms. Serialize and
 * Deserialize handle a text line: the round-trip timestamp, a '#', then every other property as an
 * invariant-culture number, matched up by position. GetBytes and ParseBytes handle a binary
 * record: a 4-byte total size, then one block per distinct property type in TypeList order. Each
 * block holds a 4-byte count and values written by the ToBytesDict converter and read back by the
 * matching ParseDict parser. HdpCFData, HdpSubSessionData and HdpSessionData values recurse
 * through their own GetBytes and ParseBytes, and GetDataRange reads named properties with unit
 * conversion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RENVOTIX.HDP.HDPData
{
    public abstract class HdpDataBase
    {
        /// <summary>
        /// The output looks like "&lt;timestamp&gt;#12.5,80," with a trailing comma. Values follow
        /// GetProperties order, and each property value is unboxed as a double before formatting.
        /// </summary>
        public virtual string Serialize()
        {
            string strResult = dateTime.ToString("o") + "#";
            Type tp = this.GetType();
            foreach (System.Reflection.PropertyInfo pi in tp.GetProperties())
            {
                // The timestamp is already written before the '#', so it is left out of the value
                // list.
                if (pi.Name == "dateTime")
                    continue;
                strResult += ((double)pi.GetValue(this, null)).ToString(System.Globalization.CultureInfo.InvariantCulture) + ",";
            }

            return strResult;
        }

        /// <summary>
        /// Reverses Serialize by assigning values by position in GetProperties order, so the text
        /// must come from an object of the same runtime type.
        /// </summary>
        public virtual void Deserialize(string str)
        {
            Type tp = GetType();
            System.Reflection.PropertyInfo[] pis = tp.GetProperties();

            var substrs = str.Split('#');
            // Input without exactly one '#' is ignored and leaves the object unchanged.
            if (substrs.Length != 2)
                return;
            this.dateTime = DateTime.Parse(substrs[0]);
            // Serialize's trailing comma leaves an empty last element, which is never parsed when
            // the value count matches the property count.
            substrs = substrs[1].Split(',');
            int i = 0;

            foreach (System.Reflection.PropertyInfo pi in pis)
            {
                if (pi.Name == "dateTime")
                    continue;
                // With fewer values than properties, the remaining properties keep their current
                // values.
                if (i >= substrs.Length)
                    return;
                pi.SetValue(this, double.Parse(substrs[i], System.Globalization.CultureInfo.InvariantCulture), null);
                i++;
            }

        }

        #region data transform to bytes.
        /// <summary>
        /// Layout is a 4-byte string count, then for each string a 4-byte byte length followed by
        /// its UTF-16 little-endian bytes. A null element is written as empty and so reads back as
        /// "". Example: ["ab"] gives 4 + 4 + 4 = 12 bytes. It expects the List&lt;object&gt; bucket
        /// that GetBytes passes.
        /// </summary>
        public static byte[] StringToBytes(object value)
        {
            List<object> strList = value as List<object>;
            List<byte[]> bufferList = new List<byte[]>();
            bufferList.Add(BitConverter.GetBytes(strList.Count));
            int totalLength = 4;

            foreach (object obj in strList)
            {
                byte[] strBytes = System.Text.Encoding.Unicode.GetBytes((obj as string) ?? string.Empty);
                bufferList.Add(BitConverter.GetBytes(strBytes.Length));
                bufferList.Add(strBytes);
                totalLength += strBytes.Length + 4;
            }
            int offset = 0;
            byte[] result = new byte[totalLength];
            foreach (byte[] buf in bufferList)
            {
                System.Buffer.BlockCopy(buf, 0, result, offset, buf.Length);
                offset += buf.Length;
            }
            return result;
        }


        /// <summary>
        /// Accepts the List&lt;object&gt; bucket from GetBytes or a plain List&lt;int&gt;. Any
        /// other input yields a zero count and a 4-byte result. Example: three ints give (3 + 1) *
        /// 4 = 16 bytes.
        /// </summary>
        public static byte[] Int32ToBytes(object value)
        {
            List<byte[]> bufferList = new List<byte[]>();
            // This slot reserves room for the count and is overwritten once the count is known.
            bufferList.Add(new byte[4]);
            int count = 0;

            List<object> orgList = value as List<object>;//some data may be read as it.
            List<int> intOrgList = value as List<int>;//some data may be write as it.
            if (orgList != null)
            {
                count = orgList.Count;
                foreach (object obj in orgList)
                {
                    byte[] bufferInt = BitConverter.GetBytes((int)obj);
                    bufferList.Add(bufferInt);
                }
            }
            else if (intOrgList != null)
            {
                count = intOrgList.Count;
                foreach (int intValue in intOrgList)
                {
                    byte[] bufferInt = BitConverter.GetBytes(intValue);
                    bufferList.Add(bufferInt);
                }
            }

            bufferList[0] = BitConverter.GetBytes(count);
            int offset = 0;
            byte[] result = new byte[(count + 1) * 4];
            foreach (byte[] buf in bufferList)
            {
                System.Buffer.BlockCopy(buf, 0, result, offset, buf.Length);
                offset += buf.Length;
            }
            return result;

        }

        /// <summary>
        /// Uses the same layout and input handling as Int32ToBytes, with 4-byte floats. A boxed
        /// element must be exactly a float, because (float)obj unboxes rather than converts.
        /// </summary>
        public static byte[] FloatToBytes(object value)
        {
            List<byte[]> bufferList = new List<byte[]>();
            bufferList.Add(new byte[4]);
            int count = 0;

            List<object> orgList = value as List<object>;
            List<float> floatOrgList = value as List<float>;
            if (orgList != null)
            {
                count = orgList.Count;
                foreach (object obj in orgList)
                {
                    byte[] bufferFloat = BitConverter.GetBytes((float)obj);
                    bufferList.Add(bufferFloat);
                }
            }
            else if (floatOrgList != null)
            {
                count = floatOrgList.Count;
                foreach (float floatValue in floatOrgList)
                {
                    byte[] bufferFloat = BitConverter.GetBytes(floatValue);
                    bufferList.Add(bufferFloat);
                }
            }

            bufferList[0] = BitConverter.GetBytes(count);
            int offset = 0;
            byte[] result = new byte[(count + 1) * 4];
            foreach (byte[] buf in bufferList)
            {
                System.Buffer.BlockCopy(buf, 0, result, offset, buf.Length);
                offset += buf.Length;
            }
            return result;

        }

        /// <summary>
        /// Works like FloatToBytes but with 8-byte doubles, so the size is count * 8 + 4. Five
        /// doubles give 44 bytes.
        /// </summary>
        public static byte[] DoubleToBytes(object value)
        {
            List<byte[]> bufferList = new List<byte[]>();
            bufferList.Add(new byte[4]);
            int count = 0;

            List<object> orgList = value as List<object>;
            List<double> doubleOrgList = value as List<double>;
            if (orgList != null)
            {
                count = orgList.Count;
                foreach (object obj in orgList)
                {
                    byte[] bufferDouble = BitConverter.GetBytes((double)obj);
                    bufferList.Add(bufferDouble);
                }
            }
            else if (doubleOrgList != null)
            {
                count = doubleOrgList.Count;
                foreach (double doubleValue in doubleOrgList)
                {
                    byte[] bufferDouble = BitConverter.GetBytes(doubleValue);
                    bufferList.Add(bufferDouble);
                }
            }

            bufferList[0] = BitConverter.GetBytes(count);
            int offset = 0;
            byte[] result = new byte[count * 8 + 4];
            foreach (byte[] buf in bufferList)
            {
                System.Buffer.BlockCopy(buf, 0, result, offset, buf.Length);
                offset += buf.Length;
            }
            return result;
        }

        /// <summary>
        /// Writes a 4-byte count followed by 2 bytes per value, so two values give 8 bytes.
        /// </summary>
        public static byte[] UShortToBytes(object value)
        {
            List<object> orgList = value as List<object>;
            List<byte[]> bufferList = new List<byte[]>();
            bufferList.Add(BitConverter.GetBytes(orgList.Count));
            int totalLength = orgList.Count * 2 + 4;

            foreach (object obj in orgList)
            {
                byte[] buf = BitConverter.GetBytes((ushort)obj);
                bufferList.Add(buf);
            }

            int offset = 0;
            byte[] result = new byte[totalLength];
            foreach (byte[] buf in bufferList)
            {
                System.Buffer.BlockCopy(buf, 0, result, offset, buf.Length);
                offset += buf.Length;
            }
            return result;

        }

        /// <summary>
        /// Each DateTime is stored in its 8-byte ToBinary form. ParseDateTime turns it back with
        /// DateTime.FromBinary, so the Kind survives the round trip.
        /// </summary>
        public static byte[] DateTimeToBytes(object value)
        {
            List<object> orgList = value as List<object>;
            List<byte[]> bufferList = new List<byte[]>();
            bufferList.Add(BitConverter.GetBytes(orgList.Count));
            int totalLength = orgList.Count * 8 + 4;

            foreach (object obj in orgList)
            {
                DateTime orgDateTime = (DateTime)obj;
                byte[] buf = BitConverter.GetBytes(orgDateTime.ToBinary());
                bufferList.Add(buf);
            }

            int offset = 0;
            byte[] result = new byte[totalLength];
            foreach (byte[] buf in bufferList)
            {
                System.Buffer.BlockCopy(buf, 0, result, offset, buf.Length);
                offset += buf.Length;
            }
            return result;

        }


        /// <summary>
        /// Each element is itself a float list. The output is an outer count, then one nested
        /// count-prefixed FloatToBytes block per list. ParseBytes reads the outer count and then
        /// calls ParseFloatList once per element.
        /// </summary>
        public static byte[] FloatListToBytes(object value)
        {
            List<object> orgList = value as List<object>;
            List<byte[]> bufferList = new List<byte[]>();
            bufferList.Add(BitConverter.GetBytes(orgList.Count));
            int totalLength = 4;

            foreach (object obj in orgList)
            {
                byte[] buf = FloatToBytes(obj);
                bufferList.Add(buf);
                totalLength += buf.Length;
            }

            int offset = 0;

            byte[] result = new byte[totalLength];
            foreach (byte[] buf in bufferList)
            {
                System.Buffer.BlockCopy(buf, 0, result, offset, buf.Length);
                offset += buf.Length;
            }
            return result;
        }

        /// <summary>
        /// This is the double-list counterpart of FloatListToBytes, and ParseDoubleList reads it
        /// back one element at a time.
        /// </summary>
        public static byte[] DoubleListToBytes(object value)
        {
            List<object> orgList = value as List<object>;
            List<byte[]> bufferList = new List<byte[]>();
            bufferList.Add(BitConverter.GetBytes(orgList.Count));
            int totalLength = 4;

            foreach (object obj in orgList)
            {
                byte[] buf = DoubleToBytes(obj);
                bufferList.Add(buf);
                totalLength += buf.Length;
            }

            int offset = 0;

            byte[] result = new byte[totalLength];
            foreach (byte[] buf in bufferList)
            {
                System.Buffer.BlockCopy(buf, 0, result, offset, buf.Length);
                offset += buf.Length;
            }
            return result;
        }

        /// <summary>
        /// Writes an outer count, then each element's own GetBytes output back to back. A null or
        /// empty list yields only a 4-byte zero count.
        /// </summary>
        public static byte[] CFDataToBytes(object value)
        {
            List<byte[]> bufferList = new List<byte[]>();
            bufferList.Add(new byte[4]);
            int count = 0;
            int size = 0;

            List<object> orgList = value as List<object>;
            if (orgList != null && orgList.Count > 0)
            {
                count = orgList.Count;
                foreach (object obj in orgList)
                {
                    HdpCFData hdpCFData = obj as HdpCFData;
                    byte[] buf = hdpCFData.GetBytes();
                    bufferList.Add(buf);
                    size += buf.Length;
                }
            }

            bufferList[0] = BitConverter.GetBytes(count);
            int offset = 0;
            byte[] result = new byte[size + 4];
            foreach (byte[] buf in bufferList)
            {
                System.Buffer.BlockCopy(buf, 0, result, offset, buf.Length);
                offset += buf.Length;
            }
            return result;
        }



        /// <summary>
        /// Serves two callers. GetBytes passes a List&lt;object&gt; bucket of single sub-session
        /// properties, while SubSessionDataListToBytes passes each List&lt;HdpSubSessionData&gt;
        /// property value. Both produce a count followed by each item's GetBytes record.
        /// </summary>
        public static byte[] SubSessionDataToBytes(object value)
        {
            List<byte[]> bufferList = new List<byte[]>();
            bufferList.Add(new byte[4]);
            int count = 0;
            int size = 0;

            bool isGeneral = false;
            List<object> orgList = value as List<object>;
            if (orgList != null)
            {
                isGeneral = true;
                count = orgList.Count;
                foreach (object obj in orgList)
                {
                    HdpSubSessionData hdpSubSessionData = obj as HdpSubSessionData;
                    byte[] buf = hdpSubSessionData.GetBytes();
                    bufferList.Add(buf);
                    size += buf.Length;
                }
            }

            // This branch is tried only when the value was not a List<object>. Any other input
            // leaves the count at 0 and yields 4 bytes.
            if (!isGeneral)
            {
                List<HdpSubSessionData> subList = value as List<HdpSubSessionData>;
                if (subList != null)
                {
                    isGeneral = true;
                    count = subList.Count;
                    foreach (HdpSubSessionData orgData in subList)
                    {
                        byte[] buf = orgData.GetBytes();
                        bufferList.Add(buf);
                        size += buf.Length;
                    }
                }
            }


            bufferList[0] = BitConverter.GetBytes(count);
            int offset = 0;
            byte[] result = new byte[size + 4];
            foreach (byte[] buf in bufferList)
            {
                System.Buffer.BlockCopy(buf, 0, result, offset, buf.Length);
                offset += buf.Length;
            }
            return result;


        }

        /// <summary>
        /// used for convert list object to the bytes, each element type is HdpSubSessionData
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] SubSessionDataListToBytes(object value)
        {
            // Writes an outer count of list-typed property values, then one SubSessionDataToBytes
            // block per list. On reading, ParseSubSessionDataList consumes each block in turn.
            List<object> orgList = value as List<object>;
            List<byte[]> bufferList = new List<byte[]>();
            bufferList.Add(BitConverter.GetBytes(orgList.Count));
            int totalLength = 4;

            foreach (object obj in orgList)
            {
                byte[] buf = SubSessionDataToBytes(obj);
                bufferList.Add(buf);
                totalLength += buf.Length;
            }
            int offset = 0;

            byte[] result = new byte[totalLength];
            foreach (byte[] buf in bufferList)
            {
                System.Buffer.BlockCopy(buf, 0, result, offset, buf.Length);
                offset += buf.Length;
            }
            return result;


        }

        /// <summary>
        /// only for convert type HdpSessionData
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] SessionDataToBytes(object value)
        {
            List<byte[]> bufferList = new List<byte[]>();
            bufferList.Add(new byte[4]);
            int count = 0;
            int size = 0;

            // GetBytes hands over a List<object>; SessionDataListToBytes a List<HdpSessionData>.
            List<HdpSessionData> orgList = value as List<HdpSessionData>;
            // Cast throws if any element is not an HdpSessionData.
            if (orgList == null && value is List<object>)
            {
                orgList = ((List<object>)value).Cast<HdpSessionData>().ToList();
            }
            if (orgList != null)
            {
                count = orgList.Count;
                foreach (HdpSessionData orgData in orgList)
                {
                    byte[] buf = orgData.GetBytes();
                    bufferList.Add(buf);
                    size += buf.Length;
                }
            }


            bufferList[0] = BitConverter.GetBytes(count);
            int offset = 0;
            byte[] result = new byte[size + 4];
            foreach (byte[] buf in bufferList)
            {
                System.Buffer.BlockCopy(buf, 0, result, offset, buf.Length);
                offset += buf.Length;
            }
            return result;

        }

        /// <summary>
        /// used for convert list object to the bytes, each element type is HdpSessionData
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] SessionDataListToBytes(object value)
        {
            // Writes an outer count, then one SessionDataToBytes block per List<HdpSessionData>
            // value. ParseSessionDataList reads back one block per item.
            List<object> orgList = value as List<object>;
            List<byte[]> bufferList = new List<byte[]>();
            bufferList.Add(BitConverter.GetBytes(orgList.Count));
            int totalLength = 4;

            foreach (object obj in orgList)
            {
                byte[] buf = SessionDataToBytes(obj);
                bufferList.Add(buf);
                totalLength += buf.Length;
            }
            int offset = 0;

            byte[] result = new byte[totalLength];
            foreach (byte[] buf in bufferList)
            {
                System.Buffer.BlockCopy(buf, 0, result, offset, buf.Length);
                offset += buf.Length;
            }
            return result;


        }

        #endregion

        /// <summary>
        /// Contract for parsers: read one value at startIndex and set offsetInc to the number of
        /// bytes consumed, so the caller can advance its offset.
        /// </summary>
        public delegate object ParseDelegate(byte[] buf, int startIndex, out int offsetInc);
        /// <summary>
        /// Contract for writers: take the bucket of values of one type and return a block that
        /// starts with its 4-byte count.
        /// </summary>
        public delegate byte[] ToBytesDelegate(Object value);

        #region data convert from bytes.
        public static object ParseString(byte[] buf, int startIndex, out int offsetInc)
        {
            // len is a byte count, not a character count. For "ab" it is 4, so offsetInc becomes
            // 8.
            int len = BitConverter.ToInt32(buf, startIndex);
            startIndex += 4;
            string str = System.Text.Encoding.Unicode.GetString(buf, startIndex, len);
            offsetInc = 4 + len;
            return str;
        }
        public static object ParseFloat(byte[] buf, int startIndex, out int offsetInc)
        {
            float floatValue = BitConverter.ToSingle(buf, startIndex);
            offsetInc = 4;
            return floatValue;
        }
        public static object ParseDouble(byte[] buf, int startIndex, out int offsetInc)
        {
            double doubleValue = BitConverter.ToDouble(buf, startIndex);
            offsetInc = 8;
            return doubleValue;
        }
        public static object ParseInt32(byte[] buf, int startIndex, out int offsetInc)
        {
            int intValue = BitConverter.ToInt32(buf, startIndex);
            offsetInc = 4;
            return intValue;
        }
        public static object ParseUShort(byte[] buf, int startIndex, out int offsetInc)
        {
            UInt16 intValue = BitConverter.ToUInt16(buf, startIndex);
            offsetInc = 2;
            return intValue;
        }

        public static object ParseDateTime(byte[] buf, int startIndex, out int offsetInc)
        {
            Int64 longValue = BitConverter.ToInt64(buf, startIndex);
            DateTime dtValue = DateTime.FromBinary(longValue);
            offsetInc = 8;
            return dtValue;
        }


        public static object ParseCFData(byte[] buf, int startIndex, out int offsetInc)
        {
            HdpCFData cfdata = new HdpCFData();

            // The record's ParseBytes return value is used as the number of bytes this item
            // consumed.
            offsetInc = cfdata.ParseBytes(buf, startIndex);

            return cfdata;
        }

        public static object ParseFloatList(byte[] buf, int offset, out int offsetInc)
        {
            // offsetInc first holds the start offset and is turned into the bytes consumed at the
            // end. Two floats consume 4 + 8 = 12 bytes.
            offsetInc = offset;
            int floatCount = BitConverter.ToInt32(buf, offset);
            offset += 4;

            List<float> floatlist = new List<float>();
            while (floatCount-- > 0)
            {
                float f = BitConverter.ToSingle(buf, offset);
                offset += 4;
                floatlist.Add(f);
            }
            offsetInc = offset - offsetInc;
            return floatlist;
        }

        public static object ParseDoubleList(byte[] buf, int offset, out int offsetInc)
        {
            // Same scheme as ParseFloatList with 8-byte elements, so three doubles consume 4 + 24
            // = 28 bytes.
            offsetInc = offset;
            int doubleCount = BitConverter.ToInt32(buf, offset);
            offset += 4;

            List<double> doublelist = new List<double>();
            while (doubleCount-- > 0)
            {
                double f = BitConverter.ToDouble(buf, offset);
                offset += 8;
                doublelist.Add(f);
            }
            offsetInc = offset - offsetInc;

            return doublelist;
        }



        public static object ParseSubSessionData(byte[] buf, int startIndex, out int offsetInc)
        {
            HdpSubSessionData hdpSubData = new HdpSubSessionData();

            offsetInc = hdpSubData.ParseBytes(buf, startIndex);

            return hdpSubData;
        }

        public static object ParseSubSessionDataList(byte[] buf, int offset, out int offsetInc)
        {
            offsetInc = offset;
            int subSessionCount = BitConverter.ToInt32(buf, offset);
            offset += 4;

            List<HdpSubSessionData> subSessionList = new List<HdpSubSessionData>();
            while (subSessionCount-- > 0)
            {
                HdpSubSessionData subSession = new HdpSubSessionData();
                // Each record reports its own length, which lets variable-size sub-sessions be
                // walked one after another.
                offset += subSession.ParseBytes(buf, offset);
                subSessionList.Add(subSession);
            }
            offsetInc = offset - offsetInc;
            return subSessionList;
        }

        public static object ParseSessionData(byte[] buf, int startIndex, out int offsetInc)
        {
            HdpSessionData session = new HdpSessionData();

            offsetInc = session.ParseBytes(buf, startIndex);

            return session;
        }

        public static object ParseSessionDataList(byte[] buf, int offset, out int offsetInc)
        {
            offsetInc = offset;
            int sessionCount = BitConverter.ToInt32(buf, offset);
            offset += 4;

            List<HdpSessionData> sessionList = new List<HdpSessionData>();
            while (sessionCount-- > 0)
            {
                HdpSessionData session = new HdpSessionData();
                // Advances by each session record's self-reported length, as in
                // ParseSubSessionDataList.
                offset += session.ParseBytes(buf, offset);
                sessionList.Add(session);
            }
            offsetInc = offset - offsetInc;
            return sessionList;
        }
        #endregion


        /// <summary>
        /// The keys must cover every public property type of the derived class, and each type must
        /// map to a reader and writer of the same layout in ParseDict and ToBytesDict. A property
        /// type missing here makes GetBytes or ParseBytes throw KeyNotFoundException. Both
        /// dictionaries are built anew for every instance.
        /// </summary>
        protected Dictionary<Type, ParseDelegate> ParseDict = new Dictionary<Type, ParseDelegate>
        {
            { typeof(string), ParseString },
            { typeof(ushort), ParseUShort },
            { typeof(float), ParseFloat },
            { typeof(double), ParseDouble },
            { typeof(Int32), ParseInt32 },
            { typeof(DateTime), ParseDateTime },
            { typeof(HdpCFData), ParseCFData },
            { typeof(HdpSubSessionData), ParseSubSessionData },
            { typeof(List<HdpSubSessionData>), ParseSubSessionDataList },
            { typeof(HdpSessionData), ParseSessionData },
            { typeof(List<HdpSessionData>), ParseSessionDataList },
            { typeof(List<float>), ParseFloatList },
            { typeof(List<double>), ParseDoubleList },
        };
        protected Dictionary<Type, ToBytesDelegate> ToBytesDict = new Dictionary<Type, ToBytesDelegate>
        {
            { typeof(string), StringToBytes },
            { typeof(ushort), UShortToBytes },
            { typeof(float), FloatToBytes },
            { typeof(double), DoubleToBytes },
            { typeof(Int32), Int32ToBytes },
            { typeof(DateTime), DateTimeToBytes },
            { typeof(HdpCFData), CFDataToBytes },
            { typeof(HdpSubSessionData), SubSessionDataToBytes },
            { typeof(List<HdpSubSessionData>), SubSessionDataListToBytes },
            { typeof(HdpSessionData), SessionDataToBytes },
            { typeof(List<HdpSessionData>), SessionDataListToBytes },
            { typeof(List<float>), FloatListToBytes },
            { typeof(List<double>), DoubleListToBytes },
        };


        /// <summary>
        /// GetBytes writes this like any other DateTime property, while Serialize handles it
        /// separately by name.
        /// </summary>
        public DateTime dateTime { get; set; }
        /// <summary>
        /// Cache behind TypeList. When it is null or empty it is rebuilt on the next read.
        /// </summary>
        List<Type> dataTypeList;//sort by order in class.

        /// <summary>
        /// Groups property values by type into List&lt;object&gt; buckets, then writes each bucket
        /// with its converter in TypeList order. Example with five double, three int and one
        /// DateTime property: 4 + 44 + 16 + 12 = 76 bytes.
        /// </summary>
        public byte[] GetBytes()
        {
            List<byte[]> bufferList = new List<byte[]>();
            bufferList.Add(new byte[4]);

            Dictionary<Type, object> eachLists = new Dictionary<Type, object>();
            foreach (Type tp in TypeList)
            {
                eachLists.Add(tp, new List<object>());
            }
            System.Reflection.PropertyInfo[] pis = GetType().GetProperties();//get assign order 
            foreach (System.Reflection.PropertyInfo pi in pis)
            {
                object pv = pi.GetValue(this, null);

                // Within a bucket, values keep GetProperties order, which ParseBytes relies on
                // when it assigns them back.
                List<object> lists = eachLists[pi.PropertyType] as List<object>;
                lists.Add(pv);
            }
            foreach (Type tp in TypeList)
            {
                // Writes one diagnostic line per type to the console.
                Console.WriteLine(GetType().ToString() + "\t" + tp.ToString());
                bufferList.Add(ToBytesDict[tp](eachLists[tp]));
            }

            int totalSize = 0;
            foreach (byte[] buf in bufferList)
                totalSize += buf.Length;
            // The size prefix counts its own 4 bytes, so it equals the full record length. That is
            // also what ParseBytes returns after reading the whole record.
            bufferList[0] = BitConverter.GetBytes(totalSize);

            byte[] result = new byte[totalSize];
            int offset = 0;
            foreach (byte[] buf in bufferList)
            {
                System.Buffer.BlockCopy(buf, 0, result, offset, buf.Length);
                offset += buf.Length;
            }
            return result;
        }

        public int ParseBytes(byte[] buf)
        {
            return ParseBytes(buf, 0);
        }

        /// <summary>
        /// Reads a GetBytes record starting at OrgOffset and returns the bytes consumed, so a
        /// caller can step to the next record in the same buffer.
        /// </summary>
        public int ParseBytes(byte[] buf, int OrgOffset)
        {
            Dictionary<Type, List<object>> lists = new Dictionary<Type, List<object>>();
            Dictionary<Type, int> indexers = new Dictionary<Type, int>();    //index use when pass object to property.
            foreach (Type tp in TypeList)
            {
                lists.Add(tp, new List<object>());
                indexers.Add(tp, 0);
            }

            int itemCount = 0;
            // Skips the 4-byte size prefix without reading it. Each block's count drives the walk
            // instead.
            int offset = OrgOffset + 4;
            int offsetInc = 0;
            foreach (Type tp in TypeList)
            {
                Console.WriteLine(GetType().ToString() + "\t" + tp.ToString());
                offset += GetItemCount(buf, offset, out itemCount);
                while (itemCount-- > 0)
                {
                    object obj = ParseDict[tp](buf, offset, out offsetInc);
                    offset += offsetInc;
                    lists[tp].Add(obj);
                }
                // Stops early when the buffer ends, so types after that point get no values.
                if (offset >= buf.Length)
                    break;
            }

            // Assigns the n-th parsed value of a type to the n-th property of that type in
            // GetProperties order, mirroring GetBytes.
            System.Reflection.PropertyInfo[] pis = GetType().GetProperties();
            foreach (System.Reflection.PropertyInfo pi in pis)
            {
                List<object> obj4Type = lists[pi.PropertyType];
                int index4Type = indexers[pi.PropertyType];

                indexers[pi.PropertyType]++;
                // A property with no parsed value keeps its current value.
                if (obj4Type.Count > index4Type)
                {
                    pi.SetValue(this, obj4Type[index4Type], null);
                }
            }

            // Returns the bytes consumed, for example 76 for the 76-byte record described at
            // GetBytes.
            return offset - OrgOffset;

        }

        private int GetItemCount(byte[] buf, int offset, out int itemCount)
        {
            // Always consumes exactly 4 bytes for the count.
            itemCount = BitConverter.ToInt32(buf, offset);
            return 4;
        }

        /// <summary>
        /// Lists the distinct property types in first-seen GetProperties order and computes them
        /// once per instance. This order fixes the block order of the binary layout for both
        /// GetBytes and ParseBytes. The setter discards its value.
        /// </summary>
        private List<Type> TypeList
        {
            get
            {
                if (dataTypeList == null || dataTypeList.Count == 0)
                {
                    dataTypeList = new List<Type>();
                    System.Reflection.PropertyInfo[] pis = GetType().GetProperties();//get assign order 
                    foreach (System.Reflection.PropertyInfo pi in pis)
                    {
                        if (dataTypeList.Contains(pi.PropertyType))
                            continue;
                        dataTypeList.Add(pi.PropertyType);
                    }
                }
                return dataTypeList;
            }
            set
            {

            }
        }

        /// <summary>
        /// some UnitType used for compare. maybe not care about unit
        /// </summary>
        /// <param name="highProperty"></param>
        /// <param name="lowProperty"></param>
        /// <param name="targetType"></param>
        /// <returns></returns>
        public virtual DataRange GetDataRange(string highProperty, string lowProperty, NativeAdapter.UnitType targetType)
        {
            // A blank property name leaves that bound at 0.
            double highValue = 0;
            double lowValue = 0;
            object valueData = this;
            if (!string.IsNullOrEmpty(highProperty))
            {
                System.Reflection.PropertyInfo highPi = valueData.GetType().GetProperty(highProperty);
                // The named property must hold a double, because the unboxing cast throws
                // otherwise.
                highValue = (double)highPi.GetValue(valueData, null);
                // Any failure while finding the unit property or converting is swallowed, and the
                // unconverted value is kept.
                try
                {
                    // The unit property is the value's name plus "Unit", for example PulseValue
                    // uses PulseValueUnit. HighValue and LowValue are exceptions and share
                    // BloodPressureUnit.
                    string property = highProperty + "Unit";
                    if (highProperty == "HighValue")
                        property = "BloodPressureUnit";
                    System.Reflection.PropertyInfo unitPi = valueData.GetType().GetProperty(property);
                    int intUnit = (int)unitPi.GetValue(valueData, null);
                    NativeAdapter.UnitType orgUnit = (NativeAdapter.UnitType)intUnit;
                    highValue = UnitConvert.DataConvert(highValue, orgUnit, targetType);
                }
                catch
                { }
            }
            if (!string.IsNullOrEmpty(lowProperty))
            {
                System.Reflection.PropertyInfo lowPi = valueData.GetType().GetProperty(lowProperty);
                // Uses the same unboxing, unit lookup and fallback as the high bound.
                lowValue = (double)lowPi.GetValue(valueData, null);
                try
                {
                    string property = lowProperty + "Unit";
                    if (lowProperty == "LowValue")
                        property = "BloodPressureUnit";
                    System.Reflection.PropertyInfo unitPi = valueData.GetType().GetProperty(property);
                    int intUnit = (int)unitPi.GetValue(valueData, null);
                    NativeAdapter.UnitType orgUnit = (NativeAdapter.UnitType)intUnit;
                    lowValue = UnitConvert.DataConvert(lowValue, orgUnit, targetType);
                }
                catch
                { }
            }
            // dateTime is declared on this class, so the lookup finds it on any derived type.
            System.Reflection.PropertyInfo dtPi = valueData.GetType().GetProperty("dateTime");
            DateTime dateTime = (DateTime)dtPi.GetValue(valueData, null);

            return new DataRange { LowValue = lowValue, HighValue = highValue, dateTime = dateTime };

        }

        protected HdpDataBase() { }
    }
}
