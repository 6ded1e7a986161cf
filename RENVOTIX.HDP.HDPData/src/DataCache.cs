/*
 * Keeps up to ten objects keyed by user and year, with least-recently-used eviction.
 * lastAccessList holds the keys from oldest to newest use, and dataCache holds the objects. Every
 * method keeps the same keys in both, and AddData and GetData move a key to the newest end when it
 * is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENVOTIX.HDP.HDPData
{
    public class DataCache
    {
        private Dictionary<string, object> dataCache = new Dictionary<string, object>();
        private List<string> lastAccessList = new List<string>();
        private const int MaxItemCount = 10;

        public bool IsCacheAvailable(string userId, int year)
        {
            // The key is the plain concatenation, so user "u1" and year 2023 give "u12023".
            string key = userId + year.ToString();
            return lastAccessList.Contains(key);
        }

        public void AddData(string userId, int year, object data)
        {
            string key = userId + year.ToString();
            if (IsCacheAvailable(userId, year))
            {
                lastAccessList.Remove(key);
                lastAccessList.Add(key);
                dataCache[key] = data;
            }
            else
            {
                // With ten entries, the key at index 0, the least recently used, is evicted before
                // the new one goes in, so the count never exceeds MaxItemCount.
                if (lastAccessList.Count >= MaxItemCount)
                {
                    string removeKey = lastAccessList[0];
                    lastAccessList.Remove(removeKey);
                    lastAccessList.Add(key);

                    dataCache.Remove(removeKey);
                    dataCache.Add(key, data);
                }
                else
                {
                    lastAccessList.Add(key);
                    dataCache.Add(key, data);
                }
            }
        }
        public void RemoveData(string userId, int year)
        {
            if (IsCacheAvailable(userId, year))
            {
                string key = userId + year.ToString();
                lastAccessList.Remove(key);
                dataCache.Remove(key);
            }
        }
        public void ClearCache()
        {
            dataCache.Clear();
            lastAccessList.Clear();
        }
        /// <summary>
        /// A hit counts as a use and moves the key to the newest end. A miss returns null, which
        /// looks the same as a stored null.
        /// </summary>
        public object GetData(string userId, int year)
        {
            if (IsCacheAvailable(userId, year))
            {
                string key = userId + year.ToString();
                lastAccessList.Remove(key);
                lastAccessList.Add(key);

                return dataCache[key];
            }
            return null;
        }
    }
}
