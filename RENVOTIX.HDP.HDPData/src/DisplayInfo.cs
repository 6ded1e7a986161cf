/*
 * Plain data holder for a date range, a year list and a day count; nothing checks these values or
 * keeps them consistent with each other.
 */
using System;
using System.Collections.Generic;
using System.Windows;
namespace RENVOTIX.HDP.HDPData
{
    public class DisplayInfo
    {
        public DateTime StartDate
        {
            get;
            set;
        }
        public DateTime EndDate
        {
            get;
            set;
        }
        /// <summary>
        /// Has no initializer, so it stays null until a caller assigns a list.
        /// </summary>
        public IList<int> YearList
        {
            get;
            set;
        }

        public int DayCount
        {
            get;
            set;
        }
    }
    
}
