using System.Collections.Generic;

namespace RENVOTIX.HDP.HDPData
{
	/// <summary>
    /// Heart rate result
    /// </summary>
    public class HdpHeartRateData : HdpDataBase
    {
        #region properties
        /// <summary>
        /// heart rate value
        /// </summary>
        public int HeartRate { get; set; }

        /// <summary>
        /// Energy expended
        /// </summary>
        public int EnergyExpended { get; set; }

        /// <summary>
        /// Sensor Location
        /// </summary>
        public int SensorLocation { get; set; }

        /// <summary>
        /// Contact Status
        /// </summary>
        public int ContactStatus { get; set; }

        /// <summary>
        /// IntervalList
        /// </summary>
        public List<int> IntervalList { get; set; }

        /// <summary>
        /// heart rate unit
        /// </summary>
        public int HeartRateUnit { get; set; }

        /// <summary>
        /// Energy expended unit
        /// </summary>
        public int EnergyExpendedUnit { get; set; }

        /// <summary>
        /// Interval unit
        /// </summary>
        public int IntervalUnit { get; set; }

        #endregion

        public HdpHeartRateData()
        {
            // Every scalar field starts at int.MinValue as a "not set" marker.
            Reset();
        }
        /// <summary>
        /// Reset leaves IntervalList untouched, so on a new instance it stays null until it is
        /// assigned.
        /// </summary>
        private void Reset()
        {
            HeartRate = int.MinValue;
            EnergyExpended = int.MinValue;
            SensorLocation = int.MinValue;
            ContactStatus = int.MinValue;

            HeartRateUnit = int.MinValue;
            EnergyExpendedUnit = int.MinValue;
            IntervalUnit = int.MinValue;
        }
    }
}
