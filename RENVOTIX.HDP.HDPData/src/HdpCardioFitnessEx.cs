/*
 * Holds the sessions of one cardio-fitness record for a person and lets two of its measures be
 * read as a low/high pair. GetDataRange takes the first session's HdpCFData and reads the named
 * measures and their unit codes by reflection. It converts both values to targetType through
 * UnitConvert.DataConvert and returns them with that data's dateTime.
 */
using System;
using System.Collections.Generic;

namespace RENVOTIX.HDP.HDPData
{
    public class HdpCardioFitnessEx : HdpDataBase
    {
        public HdpCardioFitnessEx()
        {
            sdataList = new List<HdpSessionData>();
        }

        public ushort personId { get; set; }
        public List<HdpSessionData> sdataList { get; set; }

        /// <summary>
        /// Property names are matched exactly, and their values must be doubles. The unit is read
        /// from the property named with "Unit" appended, so "HeartRate" uses HeartRateUnit, while
        /// "HighValue" and "LowValue" use BloodPressureUnit. A null or empty name leaves that side
        /// at 0.
        /// </summary>
        public override DataRange GetDataRange(string highProperty, string lowProperty, NativeAdapter.UnitType targetType)
        {
            int highValueUnit, lowValueUnit;
            double highValue = 0, lowValue = 0;
            System.DateTime dateTime = new DateTime();

            // Any failure in this block, such as an empty sdataList or an unknown measure name,
            // skips the rest. The result keeps what was set so far, and dateTime stays
            // default(DateTime).
            try
            {
                object ds = sdataList[0].sessionData.data;

                if (!string.IsNullOrEmpty(highProperty))
                {
                    System.Reflection.PropertyInfo property = ds.GetType().GetProperty(highProperty);
                    highValue = (double)property.GetValue(ds, null);

                    try
                    {
                        string unitname = highProperty + "Unit";
                        if (highProperty == "HighValue")
                        {
                            unitname = "BloodPressureUnit";
                        }
                        System.Reflection.PropertyInfo propertyUnit = ds.GetType().GetProperty(unitname);
                        highValueUnit = (int)propertyUnit.GetValue(ds, null);
                        // If the unit property is missing or the conversion throws, the inner
                        // catch keeps the unconverted value.
                        highValue = UnitConvert.DataConvert(highValue, (NativeAdapter.UnitType)highValueUnit, targetType);
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(lowProperty))
                {
                    System.Reflection.PropertyInfo property = ds.GetType().GetProperty(lowProperty);
                    lowValue = (double)property.GetValue(ds, null);
                    try
                    {
                        string unitname = lowProperty + "Unit";
                        if (lowProperty == "LowValue")
                        {
                            unitname = "BloodPressureUnit";
                        }
                        System.Reflection.PropertyInfo propertyUnit = ds.GetType().GetProperty(unitname);
                        lowValueUnit = (int)propertyUnit.GetValue(ds, null);
                        lowValue = UnitConvert.DataConvert(lowValue, (NativeAdapter.UnitType)lowValueUnit, targetType);
                    }
                    catch
                    {

                    }
                }
                System.Reflection.PropertyInfo pro = ds.GetType().GetProperty("dateTime");
                dateTime = (System.DateTime)pro.GetValue(ds, null);
            }
            catch { }

            return new DataRange { LowValue = lowValue, HighValue = highValue, dateTime = dateTime };
        }
    }
}
