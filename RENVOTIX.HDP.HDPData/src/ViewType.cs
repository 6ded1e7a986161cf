/*
 * View kinds; each value's number follows its declaration order from zero.
 */
namespace RENVOTIX.HDP.HDPData
{
    public enum ViewType
    {
        UserView,
        BodyTempView,
        BloodPressureView,
        PedometerView,
        BodyWeightView,
        HeartRateView,
        GlucoseView
    }
}
