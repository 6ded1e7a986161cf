/*
 * Chart layouts; each value's number follows its declaration order from zero.
 */
namespace RENVOTIX.HDP.HDPData
{
    public enum GraphType
    {
        DataGraph,
        WeeklyGraph,
        MonthlyGraph,
        YearlyGraph,
        AllGraph,
        DataListGraph
    }
}
