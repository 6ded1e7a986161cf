/*
 * Kinds of health measurement, numbered from zero in declaration order.
 */
namespace RENVOTIX.HDP.HDPData
{
    public enum DataType
    {
        BloodPressure,
        BodyWeight,
        BodyTemperature,
        Pedometer,
        GlucoseMeter,
        HeartRate
    }
}
