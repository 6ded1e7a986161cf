/*
 * Converts measurement values between units by passing every conversion through one base unit per
 * family. The defaultUnitType table maps each unit to its family's base. The unitConvertorDict
 * table maps each base to a converter method that takes a value, a source unit and a target unit.
 * DataConvert first checks that both units share a base. It then calls ToDefaultUnitValue to go
 * from the source unit to the base, and ToTargetUnitValue to go from the base to the target. Each
 * family converter handles equal units, the two direct base cases, and otherwise recurses through
 * the base.
 */
using System;
using System.Collections.Generic;
using NativeAdapter;

namespace RENVOTIX.HDP.HDPData
{
	/// <summary>
	/// All members are static, so the two lookup tables and StepLengthCm are built once and shared
	/// by every caller of every conversion method.
	/// </summary>
	public static class UnitConvert
    {
        /// <summary>
        /// Maps every unit to the base unit of its family. All conversions pass through that base.
        /// A unit missing from this table makes any lookup throw KeyNotFoundException.
        /// </summary>
        private static Dictionary<UnitType, UnitType> defaultUnitType = new Dictionary<UnitType, UnitType>()
        {   {UnitType.UNIT_NONE,            UnitType.UNIT_NONE},
            {UnitType.UNIT_COUNT,           UnitType.UNIT_NONE},
            {UnitType.UNIT_RATIO,           UnitType.UNIT_NONE},
            {UnitType.UNIT_PERCENTAGE,      UnitType.UNIT_NONE},
            {UnitType.UNIT_COLD,            UnitType.UNIT_NONE},
            {UnitType.UNIT_HOT,             UnitType.UNIT_NONE},
            
            {UnitType.UNIT_METRE,           UnitType.UNIT_CM},
            {UnitType.UNIT_CM,              UnitType.UNIT_CM},
            {UnitType.UNIT_FOOT,            UnitType.UNIT_CM},
            {UnitType.UNIT_INCH,            UnitType.UNIT_CM},
            {UnitType.UNIT_STEPLEN,         UnitType.UNIT_CM},

            {UnitType.UNIT_G,               UnitType.UNIT_G},
            {UnitType.UNIT_KG,              UnitType.UNIT_G},
            {UnitType.UNIT_MG,              UnitType.UNIT_G},
            {UnitType.UNIT_POUND,           UnitType.UNIT_G},

            {UnitType.UNIT_L,               UnitType.UNIT_L},

            {UnitType.UNIT_HP,              UnitType.UNIT_MMHG},
            {UnitType.UNIT_KPA,             UnitType.UNIT_MMHG},
            {UnitType.UNIT_MMHG,            UnitType.UNIT_MMHG},

            {UnitType.UNIT_MMOLPERL,        UnitType.UNIT_MGPERDL},
            {UnitType.UNIT_MGPERDL,         UnitType.UNIT_MGPERDL},

            {UnitType.UNIT_SEC,             UnitType.UNIT_MIN},
            {UnitType.UNIT_MIN,             UnitType.UNIT_MIN},
            {UnitType.UNIT_HOUR,            UnitType.UNIT_MIN},
            {UnitType.UNIT_DAY,             UnitType.UNIT_MIN},
            {UnitType.UNIT_YEAR,            UnitType.UNIT_MIN},
            
            {UnitType.UNIT_J,               UnitType.UNIT_J},
            {UnitType.UNIT_KJ,              UnitType.UNIT_J},
            {UnitType.UNIT_CAL,             UnitType.UNIT_J},
            {UnitType.UNIT_KCAL,            UnitType.UNIT_J},

            {UnitType.UNIT_WATT,            UnitType.UNIT_WATT},
            {UnitType.UNIT_CENTIGRADE,      UnitType.UNIT_CENTIGRADE},
            {UnitType.UNIT_FAHRENHEIT,      UnitType.UNIT_CENTIGRADE},
            {UnitType.UNIT_MPH,             UnitType.UNIT_MPH},
            {UnitType.UNIT_MPS,             UnitType.UNIT_MPH},
            {UnitType.UNIT_FPS,             UnitType.UNIT_MPH},
            {UnitType.UNIT_KPS,             UnitType.UNIT_MPH},
        };
        /// <summary>
        /// Shared signature of the per-family converters, so one can be picked from the table
        /// below.
        /// </summary>
        private delegate double DataConvertDelegate(double srcData, UnitType srcUnit, UnitType destUnit);
        /// <summary>
        /// Keyed by base unit, not by family name. Each key is looked up in defaultUnitType, so
        /// that field must stay declared above this one; static initializers run in textual order.
        /// </summary>
        private static Dictionary<UnitType, DataConvertDelegate> unitConvertorDict = new Dictionary<UnitType, DataConvertDelegate>()
        {   {defaultUnitType[UnitType.UNIT_NONE],     NoneConvert },
            {defaultUnitType[UnitType.UNIT_CM],       LengthConvert},
            {defaultUnitType[UnitType.UNIT_POUND],    WeightConvert},
            {defaultUnitType[UnitType.UNIT_L],        VolumeConvert},
            {defaultUnitType[UnitType.UNIT_KPA],      PressureConvert},
            {defaultUnitType[UnitType.UNIT_MGPERDL],  ConcentrationConvert},
            {defaultUnitType[UnitType.UNIT_MIN],      TimeConvert},
            {defaultUnitType[UnitType.UNIT_J],        PowerConvert},
            {defaultUnitType[UnitType.UNIT_WATT],     WattConvert},
            {defaultUnitType[UnitType.UNIT_FAHRENHEIT],ThermoConvert},
            {defaultUnitType[UnitType.UNIT_MPH],      SpeedConvert}, 
        };
        
        /// <summary>
        /// With a step length of 1 cm, a value in steps equals the same value in centimetres.
        /// </summary>
        private static double StepLengthCm = 1;
        
        /// <summary>
        /// Used for the dimensionless family, where the value passes through unchanged.
        /// </summary>
        public static double NoneConvert (double srcData, UnitType srcUnit, UnitType destUnit)
        {
            // The unit arguments are ignored, so every pair in the dimensionless family passes
            // through as is. For example, 0.5 read as a ratio comes back as 0.5 read as a
            // percentage, not 50.
            return srcData;
        }
                
        /// <summary>
        /// Converts by way of the family's base unit. Example: 2 metres to inches gives 200 cm,
        /// then 200 / 2.54 = 78.74. When the two units are in different families, the input comes
        /// back unchanged.
        /// </summary>
        public static double DataConvert(double srcData, UnitType srcUnit, UnitType destUnit)
        {
            // Both lookups throw KeyNotFoundException for a unit that has no entry in
            // defaultUnitType, and this overload does not catch it. UNIT_FOOT and UNIT_INCH both
            // map to UNIT_CM, so that pair is converted, while UNIT_FOOT and UNIT_KG fall to the
            // else branch.
            if (defaultUnitType[srcUnit] == defaultUnitType[destUnit])
            {
                // First leg: from the source unit to the base unit, using the converter picked by
                // the source's base. Exceptions raised by the converter here reach the caller
                // unchanged.
                double data = ToDefaultUnitValue(srcData, srcUnit);
                // Second leg: from the base unit to the target. ToTargetUnitValue wraps any
                // failure here in InvalidCastException. For example, 3 kg to lb gives 3000 g, then
                // 3000 / 453.59237 ≈ 6.614 lb.
                data = ToTargetUnitValue(data, destUnit);
                return data;
            }
            else
            {
                // Different families cannot be converted, so the caller gets its own value back.
                return srcData;
            }
            
        }

        /// <summary>
        /// Integer-code variant. Unlike the overload above, it returns 0 both for units in
        /// different families and for any exception, such as a code that has no entry in the table.
        /// </summary>
        public static double DataConvert(double srcData, int srcUnit, int destUnit)
        {
            try
            {
                // Casting an int to the enum does not throw, even for codes with no named member.
                // Such a code fails at the dictionary lookup below, and the catch turns that
                // failure into 0.
                UnitType src = (UnitType)srcUnit;
                UnitType dest = (UnitType)destUnit;
                if (defaultUnitType[src] == defaultUnitType[dest])
                {
                    double data = ToDefaultUnitValue(srcData, src);
                    data = ToTargetUnitValue(data, dest);
                    return data;
                }
                else
                {
                    // The same 0 is returned for a real zero result, for units in different
                    // families, and for a failure, so a caller cannot tell these cases apart from
                    // the return value.
                    return 0;
                }
            }
            catch (Exception)
            {
                // Catches every exception type, including InvalidCastException from
                // ToTargetUnitValue and ArgumentOutOfRangeException from a converter during the
                // first leg.
                return 0;
            }
        }
        /// <summary>
        /// Three cases. Base to target, source to base, or two non-base units, which are joined by
        /// recursing through centimetres.
        /// </summary>
        public static double LengthConvert(double srcData, UnitType srcUnit, UnitType destUnit)
        {
            // Equal units return at once. This keeps cm to cm, and any unit to itself, from
            // reaching the switches below.
            if(srcUnit == destUnit)
            {
                return srcData;
            }
            // Only the recursive branch uses defData. Every branch that does not throw assigns
            // tarData before it is returned.
            double tarData = 0;
            double defData = 0;
            // The source is the base (cm), so divide by the target's size in cm. Example: 30.48 cm
            // is 1 foot.
            if (srcUnit == defaultUnitType[destUnit])
            {
                // The source is centimetres here, so the switch picks the divisor from the
                // destination's size in cm.
                switch (destUnit)
                {
                    case UnitType.UNIT_METRE:
                        // The "/ 1" leaves the value as it is. For example, 150 cm / 100 = 1.5 m.
                        tarData = srcData / 1 / 100;
                        break;
                    case UnitType.UNIT_CM:
                        tarData = srcData / 1;
                        break;
                    case UnitType.UNIT_FOOT:
                        tarData = srcData / 1 / 30.48;
                        break;
                    case UnitType.UNIT_INCH:
                        // 127 cm / 2.54 = 50 inches.
                        tarData = srcData / 1 / 2.54;
                        break;
                    case UnitType.UNIT_STEPLEN:
                        // With StepLengthCm at 1, 70 cm gives 70 steps.
                        tarData = srcData / StepLengthCm;
                        break;
                    default:
                        // Reached only for a destination whose base is cm but which has no case
                        // above. Every cm-family unit in defaultUnitType has a case, so this fires
                        // only if the table gains a length unit without a matching case.
                        throw new ArgumentOutOfRangeException("Invalid Source Unit Type.");
                }
            }
            else if (destUnit == defaultUnitType[srcUnit])
            {
                // The destination is centimetres here, so the switch picks a multiplier from the
                // source's size in cm. This is the reverse of the branch above.
                switch (srcUnit)
                {
                    case UnitType.UNIT_METRE:
                        // 1.5 m * 100 = 150 cm.
                        tarData = srcData * 1 * 100;
                        break;
                    case UnitType.UNIT_CM:
                        tarData = srcData * 1;
                        break;
                    case UnitType.UNIT_FOOT:
                        // 2 ft * 30.48 = 60.96 cm.
                        tarData = srcData * 1 * 30.48;
                        break;
                    case UnitType.UNIT_INCH:
                        tarData = srcData * 1 * 2.54;
                        break;
                    case UnitType.UNIT_STEPLEN:
                        tarData = srcData * StepLengthCm;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Invalid Dest Unit Type.");
                }
            }
            else
            {
                // The first call reaches the base and the second leaves it. Each call falls into
                // one of the two direct branches, so the recursion is at most one level deep.
                defData = LengthConvert(srcData, srcUnit, defaultUnitType[srcUnit]);
                // Example: 1 foot to inches. The first call gives 30.48 cm, and this call turns it
                // into 30.48 / 2.54 = 12 inches.
                tarData = LengthConvert(defData, defaultUnitType[srcUnit], destUnit);
            }
            return tarData;
        }

        /// <summary>
        /// Grams are the base unit. A pound is taken as 453.59237 g, so 1 lb gives 453.59237 g.
        /// </summary>
        public static double WeightConvert(double srcData, UnitType srcUnit, UnitType destUnit)
        {
            if (srcUnit == destUnit)
            {
                return srcData;
            }
            double tarData = 0;
            double defData = 0;
            // The test compares the source with its own base, so this branch runs when the source
            // is grams. Calls made through ToDefaultUnitValue and ToTargetUnitValue always pass
            // two units that share the gram base, so here the destination is another weight unit.
            if (srcUnit == defaultUnitType[srcUnit])
            {
                switch (destUnit)
                {
                    case UnitType.UNIT_KG:
                        // 2500 g / 1000 = 2.5 kg.
                        tarData = srcData / 1 / 1000;
                        break;
                    case UnitType.UNIT_G:
                        tarData = srcData * 1;
                        break;
                    case UnitType.UNIT_MG:
                        // Milligrams are smaller than the base, so going from grams multiplies:
                        // 0.5 g * 1000 = 500 mg.
                        tarData = srcData * 1 * 1000;
                        break;
                    case UnitType.UNIT_POUND:
                        // 907.18474 g / 453.59237 = 2 lb.
                        tarData = srcData * 1 / 453.59237;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Invalid Source Unit Type.");
                }
            }
            else if (destUnit == defaultUnitType[destUnit])
            {
                switch (srcUnit)
                {
                    case UnitType.UNIT_G:
                        tarData = srcData * 1;
                        break;
                    case UnitType.UNIT_KG:
                        tarData = srcData * 1 * 1000;
                        break;
                    case UnitType.UNIT_MG:
                        // 250 mg / 1000 = 0.25 g.
                        tarData = srcData / 1 / 1000;
                        break;
                    case UnitType.UNIT_POUND:
                        tarData = srcData * 453.59237 / 1;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Invalid Dest Unit Type.");
                }
            }
            else
            {
                // Example: 1 kg to lb. This call gives 1000 g, and the next gives 1000 / 453.59237
                // ≈ 2.2046 lb.
                defData = WeightConvert(srcData, srcUnit, defaultUnitType[srcUnit]);
                tarData = WeightConvert(defData, defaultUnitType[srcUnit], destUnit);
            }
            return tarData;
        }

        /// <summary>
        /// Litres are the only unit in this family, so after the equality check there is nothing to
        /// scale.
        /// </summary>
        public static double VolumeConvert(double srcData, UnitType srcUnit, UnitType destUnit)
        {
            if (srcUnit == destUnit)
            {
                return srcData;
            }
            double tarData = 0;
            double defData = 0;
            // Reached only when the units differ. Litres are the only unit mapped to UNIT_L, so
            // calls routed through ToDefaultUnitValue or ToTargetUnitValue always stop at the
            // equality check above.
            if (srcUnit == defaultUnitType[srcUnit])
            {
                switch (destUnit)
                {
                    case UnitType.UNIT_L:
                        tarData = srcData * 1;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Invalid Source Unit Type.");
                }
            }
            else if (destUnit == defaultUnitType[destUnit])
            {
                switch (srcUnit)
                {
                    case UnitType.UNIT_L:
                        tarData = srcData * 1;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Invalid Dest Unit Type.");
                }
            }
            else
            {
                defData = VolumeConvert(srcData, srcUnit, defaultUnitType[srcUnit]);
                tarData = VolumeConvert(defData, defaultUnitType[srcUnit], destUnit);
            }
            return tarData;
        }

        /// <summary>
        /// Minutes are the base unit and a year counts as 365 days. 1 year gives 60 * 24 * 365 =
        /// 525600 minutes.
        /// </summary>
        public static double TimeConvert(double srcData, UnitType srcUnit, UnitType destUnit)
        {
            if (srcUnit == destUnit)
            {
                return srcData;
            }
            double tarData = 0;
            double defData = 0;
            // Minutes are the base. Larger units divide when leaving the base, while seconds
            // multiply because they are smaller.
            if (srcUnit == defaultUnitType[srcUnit])
            {
                switch (destUnit)
                {
                    case UnitType.UNIT_MIN:
                        tarData = srcData / 1;
                        break;
                    case UnitType.UNIT_HOUR:
                        // 90 min / 60 = 1.5 hours.
                        tarData = srcData / 1 / 60;
                        break;
                    case UnitType.UNIT_DAY:
                        // 2880 min / 60 / 24 = 2 days.
                        tarData = srcData / 1 / 60 / 24;
                        break;
                    case UnitType.UNIT_YEAR:
                        tarData = srcData / 1 / 60 / 24 / 365;
                        break;
                    case UnitType.UNIT_SEC:
                        // 2 min * 60 = 120 s.
                        tarData = srcData * 1 * 60;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Invalid Source Unit Type.");
                }
            }
            else if (destUnit == defaultUnitType[destUnit])
            {
                switch (srcUnit)
                {
                    case UnitType.UNIT_MIN:
                        tarData = srcData * 1;
                        break;
                    case UnitType.UNIT_HOUR:
                        tarData = srcData * 1 * 60;
                        break;
                    case UnitType.UNIT_DAY:
                        // 1.5 days * 60 * 24 = 2160 min.
                        tarData = srcData * 1 * 60 * 24;
                        break;
                    case UnitType.UNIT_YEAR:
                        tarData = srcData * 1 * 60 * 24 *365;
                        break;
                    case UnitType.UNIT_SEC:
                        // 90 s / 60 = 1.5 min.
                        tarData = srcData / 1 / 60;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Invalid Dest Unit Type.");
                }
            }
            else
            {
                // Example: 2 hours to seconds. This call gives 120 min, and the next gives 120 *
                // 60 = 7200 s.
                defData = TimeConvert(srcData, srcUnit, defaultUnitType[srcUnit]);
                tarData = TimeConvert(defData, defaultUnitType[srcUnit], destUnit);
            }
            return tarData;
        }

        /// <summary>
        /// The base unit is mg/dL, and the fixed factor is 18. Example: 5.5 mmol/L gives 99 mg/dL,
        /// and 99 mg/dL / 18 gives 5.5 mmol/L.
        /// </summary>
        public static double ConcentrationConvert(double srcData, UnitType srcUnit, UnitType destUnit)
        {
            if (srcUnit == destUnit)
            {
                return srcData;
            }
            double tarData = 0;
            double defData = 0;
            if (srcUnit == defaultUnitType[srcUnit])
            {
                switch (destUnit)
                {
                    case UnitType.UNIT_MGPERDL:
                        tarData = srcData * 1;
                        break;
                    case UnitType.UNIT_MMOLPERL:
                        // 90 mg/dL / 18 = 5 mmol/L.
                        tarData = srcData / 18;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Invalid Source Unit Type.");
                }
            }
            else if (destUnit == defaultUnitType[destUnit])
            {
                switch (srcUnit)
                {
                    case UnitType.UNIT_MGPERDL:
                        tarData = srcData;
                        break;
                    case UnitType.UNIT_MMOLPERL:
                        // 7 mmol/L * 18 = 126 mg/dL.
                        tarData = srcData * 18;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Invalid Dest Unit Type.");
                }
            }
            else
            {
                defData = ConcentrationConvert(srcData, srcUnit, defaultUnitType[srcUnit]);
                tarData = ConcentrationConvert(defData, defaultUnitType[srcUnit], destUnit);
            }
            return tarData;
        }


        /// <summary>
        /// The base unit is mmHg, and each direction uses its own rounded factor. Example: 120 mmHg
        /// * 0.133322 = 16.0 kPa, and 16.0 kPa * 7.500638 = 120.01 mmHg, so round trips drift
        /// slightly.
        /// </summary>
        public static double PressureConvert(double srcData, UnitType srcUnit, UnitType destUnit)
        {
            if (srcUnit == destUnit)
            {
                return srcData;
            }
            double tarData = 0;
            double defData = 0;
            // The source is mmHg here, so each destination gets a fixed multiplier. The reverse
            // branch uses a separately stated factor, not the reciprocal computed from this one.
            if (srcUnit == defaultUnitType[srcUnit])
            {
                switch (destUnit)
                {
                    case UnitType.UNIT_HP:
                        tarData = srcData * 13.59506;
                        break;
                    case UnitType.UNIT_KPA:
                        // 100 mmHg * 0.133322 = 13.3322 kPa.
                        tarData = srcData * 0.133322;
                        break;
                    case UnitType.UNIT_MMHG:
                        tarData = srcData * 1;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Invalid Source Unit Type.");
                }
            }
            else if (destUnit == defaultUnitType[destUnit])
            {
                switch (srcUnit)
                {
                    case UnitType.UNIT_HP:
                        tarData = srcData * 0.073556;
                        break;
                    case UnitType.UNIT_KPA:
                        // 10 kPa * 7.500638 = 75.00638 mmHg.
                        tarData = srcData * 7.500638;
                        break;
                    case UnitType.UNIT_MMHG:
                        tarData = srcData * 1;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Invalid Dest Unit Type.");
                }
            }
            else
            {
                // Example: UNIT_HP to UNIT_KPA. This call multiplies by 0.073556 to reach mmHg,
                // and the next multiplies that result by 0.133322.
                defData = PressureConvert(srcData, srcUnit, defaultUnitType[srcUnit]);
                tarData = PressureConvert(defData, defaultUnitType[srcUnit], destUnit);
            }
            return tarData;
        }
        /// <summary>
        /// Energy is held in joules, with 4185.5 J to a kilocalorie. Example: 2 kcal gives 8371 J.
        /// </summary>
        public static double PowerConvert(double srcData, UnitType srcUnit, UnitType destUnit)
        {
            if (srcUnit == destUnit)
            {
                return srcData;
            }
            double tarData = 0;
            double defData = 0;
            if (srcUnit == defaultUnitType[srcUnit])
            {
                switch (destUnit)
                {
                    case UnitType.UNIT_CAL:
                        // 41.855 J / 4.1855 = 10 cal. The kilocalorie factor below is exactly 1000
                        // times this one.
                        tarData = srcData / 4.1855;
                        break;
                    case UnitType.UNIT_J:
                        tarData = srcData / 1;
                        break;
                    case UnitType.UNIT_KJ:
                        // 2500 J / 1000 = 2.5 kJ.
                        tarData = srcData / 1000;
                        break;
                    case UnitType.UNIT_KCAL:
                        tarData = srcData / 4185.5;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Invalid Source Unit Type.");
                }
            }
            else if (destUnit == defaultUnitType[destUnit])
            {
                switch (srcUnit)
                {
                    case UnitType.UNIT_CAL:
                        tarData = srcData * 4.1855;
                        break;
                    case UnitType.UNIT_KCAL:
                        tarData = srcData * 4185.5;
                        break;
                    case UnitType.UNIT_KJ:
                        // 1.2 kJ * 1000 = 1200 J.
                        tarData = srcData * 1000;
                        break;
                    case UnitType.UNIT_J:
                        tarData = srcData * 1;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Invalid Dest Unit Type.");
                }
            }
            else
            {
                // Example: 1 kcal to kJ. This call gives 4185.5 J, and the next gives 4185.5 /
                // 1000 = 4.1855 kJ.
                defData = PowerConvert(srcData, srcUnit, defaultUnitType[srcUnit]);
                tarData = PowerConvert(defData, defaultUnitType[srcUnit], destUnit);
            }
            return tarData;
        }
        
        /// <summary>
        /// Watts form a family of one unit, so the value is returned as given.
        /// </summary>
        public static double  WattConvert(double srcData, UnitType srcUnit, UnitType destUnit)
        {
            // The unit arguments are not examined. UNIT_WATT is the only unit mapped to UNIT_WATT,
            // so routed calls are always watt to watt.
            return srcData;
        }
         
        /// <summary>
        /// Degrees Celsius are the base unit. Example: 37 °C * 9 / 5 + 32 = 98.6 °F, and (98.6 -
        /// 32) * 5 / 9 = 37 °C.
        /// </summary>
        public static double ThermoConvert(double srcData, UnitType srcUnit, UnitType destUnit)
        {
            if (srcUnit == destUnit)
            {
                return srcData;
            }
            double tarData = 0;
            double defData = 0;
            if (srcUnit == defaultUnitType[srcUnit])
            {
                switch (destUnit)
                {
                    case UnitType.UNIT_J:
                        tarData = srcData;
                        break;
                    case UnitType.UNIT_FAHRENHEIT:
                        // srcData is a double, so srcData * 9 is a double and the division by 5 is
                        // not an integer division. For example, 100 °C * 9 / 5 + 32 = 212 °F.
                        tarData = srcData * 9 / 5 + 32;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Invalid Source Unit Type.");
                }
            }
            else if (destUnit == defaultUnitType[destUnit])
            {
                switch (srcUnit)
                {
                    case UnitType.UNIT_J:
                        tarData = srcData * 1;
                        break;
                    case UnitType.UNIT_FAHRENHEIT:
                        // Writing 5d / 9d forces floating-point division, which gives about
                        // 0.5556. The integer expression 5 / 9 would give 0. For example, (212 -
                        // 32) * 5 / 9 = 100 °C.
                        tarData = (srcData - 32) * (5d / 9d);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Invalid Dest Unit Type.");
                }
            }
            else
            {
                defData = ThermoConvert(srcData, srcUnit, defaultUnitType[srcUnit]);
                tarData = ThermoConvert(defData, defaultUnitType[srcUnit], destUnit);
            }
            return tarData;
        }

        /// <summary>
        /// The base key for this family is UNIT_MPH. The other speed units go through
        /// LengthConvert's fixed length factors.
        /// </summary>
        public static double SpeedConvert(double srcData, UnitType srcUnit, UnitType destUnit)
        {
            if (srcUnit == destUnit)
            {
                return srcData;
            }
            double tarData = 0;
            double defData = 0;
            if (srcUnit == defaultUnitType[srcUnit])
            {
                switch (destUnit)
                {
                    case UnitType.UNIT_MPH:
                        tarData = srcData;
                        break;
                    case UnitType.UNIT_FPS:
                        // LengthConvert is called with UNIT_METRE as the source, so the value is
                        // multiplied by 100 and then divided by 30.48. For example, 3 gives 300 /
                        // 30.48 ≈ 9.843.
                        tarData = LengthConvert(srcData, UnitType.UNIT_METRE, UnitType.UNIT_FOOT);
                        break;
                    case UnitType.UNIT_KPS:
                        // As above but with the inch factor: 1 gives 100 / 2.54 ≈ 39.37.
                        tarData = LengthConvert(srcData, UnitType.UNIT_METRE, UnitType.UNIT_INCH);
                        break;
                    case UnitType.UNIT_MPS:
                        // With StepLengthCm at 1, this multiplies the value by 100. For example,
                        // 1.5 gives 150.
                        tarData = LengthConvert(srcData, UnitType.UNIT_METRE, UnitType.UNIT_STEPLEN);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Invalid Source Unit Type.");
                }
            }
            else if (destUnit == defaultUnitType[destUnit])
            {
                switch (srcUnit)
                {
                    case UnitType.UNIT_MPH:
                        tarData = srcData;
                        break;
                    case UnitType.UNIT_FPS:
                        // This is the reverse of the UNIT_FPS case above: 10 gives 10 * 30.48 /
                        // 100 = 3.048.
                        tarData = LengthConvert(srcData, UnitType.UNIT_FOOT, UnitType.UNIT_METRE);
                        break;
                    case UnitType.UNIT_KPS:
                        tarData = LengthConvert(srcData, UnitType.UNIT_INCH, UnitType.UNIT_METRE);
                        break;
                    case UnitType.UNIT_MPS:
                        tarData = LengthConvert(srcData, UnitType.UNIT_STEPLEN, UnitType.UNIT_METRE);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Invalid Dest Unit Type.");
                }
            }
            else
            {
                // Example: UNIT_FPS to UNIT_KPS. 10 goes to 3.048 at the base, then 3.048 * 100 /
                // 2.54 = 120.
                defData = SpeedConvert(srcData, srcUnit, defaultUnitType[srcUnit]);
                tarData = SpeedConvert(defData, defaultUnitType[srcUnit], destUnit);
            }
            return tarData;
        }

        /// <summary>
        /// The base unit is looked up first. An unknown unit therefore throws KeyNotFoundException
        /// before any converter runs.
        /// </summary>
        public static double ToDefaultUnitValue(double srcData, UnitType srcUnitType)
        {
            // Example: 2 with UNIT_KG. The base is UNIT_G, which selects WeightConvert, and the
            // call (2, KG, G) returns 2000.
            UnitType defType = defaultUnitType[srcUnitType];
            return unitConvertorDict[defType](srcData, srcUnitType, defType);
        }

        /// <summary>
        /// Only the cast and the table lookup are inside the try, so only they are rethrown as
        /// InvalidCastException. Exceptions from the converter itself pass out unchanged.
        /// </summary>
        public static double ToDefaultUnitValue(double srcData, ushort theType)
        {
            UnitType targetUnit;
            UnitType defType;
            try
            {
                // Casting a ushort to the enum does not throw, so inside the try only the
                // dictionary lookup on the next line can fail.
                targetUnit = (UnitType)theType;
                defType = defaultUnitType[targetUnit];
            }
            catch (Exception)
            {
                // The original exception is discarded, and only the numeric code appears in the
                // new message.
                throw new InvalidCastException("Unit Code " + theType + "is not supported!");
            }
            // The converter is called with the cast unit and its base, the same argument order as
            // the UnitType overload above.
            return unitConvertorDict[defType](srcData, targetUnit, defType);
        }

        /// <summary>
        /// Here the converter call is also inside the try. Any failure, including
        /// ArgumentOutOfRangeException from a converter, surfaces as InvalidCastException.
        /// </summary>
        public static double ToTargetUnitValue(double srcData, UnitType theType)
        {
            try
            {
                UnitType targetUnit = theType;
                UnitType defType = defaultUnitType[targetUnit];
                // The arguments are given as base then target, the reverse of ToDefaultUnitValue.
                // For example, 200 with UNIT_INCH selects LengthConvert(200, CM, INCH) and gives
                // 78.74.
                return unitConvertorDict[defType](srcData, defType, targetUnit);
            }
            catch (Exception)
            {
                // The caught exception is not kept as an inner exception, so whether the failure
                // came from the lookup or from the converter cannot be seen from outside.
                throw new InvalidCastException("Unit Code " + theType + "is not supported!");
            }
        }

        public static double ToTargetUnitValue(double srcData, ushort theType)
        {
            // The ushort is cast without any range check. An unknown code fails in the UnitType
            // overload and surfaces there as InvalidCastException.
            UnitType targetUnit = (UnitType)theType;
            return ToTargetUnitValue(srcData, targetUnit);
        }

        public static double ToTargetUnitValue(double srcData, int theType)
        {
            // A negative int also casts to an enum value without error, and then fails the table
            // lookup in the UnitType overload in the same way.
            UnitType targetUnit = (UnitType)theType;
            return ToTargetUnitValue(srcData, targetUnit);
        }
    }
}
