namespace NativeAdapter
{
    /// <summary>
    /// Unit codes as the devices send them: ISO/IEEE 11073-10101 dimension codes (MDC_DIM_*).
    /// Names on one line are one unit. Units with no code here take small values of their own.
    /// </summary>
    public enum UnitType
    {
        EMPTY_UNIT = 0,

        UNIT_HP = 1,
        UNIT_COUNT = 2,
        UNIT_RATIO = 3,
        UNIT_COLD = 4,
        UNIT_HOT = 5,
        Weight_st_lbs = 6,
        Weight_stone = 7,

        UNIT_NONE = 512,
        UNIT_PERCENTAGE = 544, percent = UNIT_PERCENTAGE,
        UNIT_METRE = 1280, m = UNIT_METRE,
        UNIT_CM = 1297,
        UNIT_FOOT = 1344,
        UNIT_INCH = 1376,
        UNIT_L = 1600,
        UNIT_G = 1728,
        UNIT_KG = 1731, kg = UNIT_KG,
        UNIT_MG = 1746,
        UNIT_POUND = 1760, Weight_lbs = UNIT_POUND,
        UNIT_MGPERDL = 2130,
        UNIT_SEC = 2176,
        Time_Millisecond = 2194,
        UNIT_MIN = 2208,
        UNIT_HOUR = 2240,
        UNIT_DAY = 2272,
        UNIT_YEAR = 2368, year = UNIT_YEAR,
        BeatPerMinutes = 2720, bpm = BeatPerMinutes,
        UNIT_KPA = 3843,
        UNIT_MMHG = 3872, mmHg = UNIT_MMHG,
        UNIT_J = 3968,
        UNIT_KJ = 3971, kJ = UNIT_KJ, Energy_KiloJoules = UNIT_KJ,
        UNIT_WATT = 4032,
        UNIT_FAHRENHEIT = 4416,
        UNIT_MMOLPERL = 4722, mmolpL = UNIT_MMOLPERL,
        UNIT_CENTIGRADE = 6048,
        // Speeds: metres, feet, inches and steps per minute.
        UNIT_MPH = 6560,
        UNIT_STEPLEN = 6656, step = UNIT_STEPLEN,
        UNIT_FPS = 6688,
        UNIT_KPS = 6720,
        UNIT_MPS = 6752,
        UNIT_CAL = 6784,
        UNIT_KCAL = 6787,
    }
}
