/*
 * Display helpers for the big screen; GetUnit maps each test item to the unit shown after its
 * result.
 */
using AlneLio.Commons.Enum;

namespace AlneLio.Api.Utilities
{
    public static class Tool
    {
        /// <summary>
        /// 大屏显示成绩时的单位
        /// </summary>
        public static string GetUnit(SportsTestItemType type)
        {
            // All eleven SportsTestItemType members have a case. The empty default only applies to
            // numeric values outside the enum, such as a CategoryValue of 0 cast to this type.
            switch (type)
            {
                case SportsTestItemType.BMI:
                    return "kg/m²";
                case SportsTestItemType.VitalCapacity:
                    return "ml";
                case SportsTestItemType.MeterRun_50:
                case SportsTestItemType.ShuttleRun_50x8:
                case SportsTestItemType.MeterRun_800:
                case SportsTestItemType.MeterRun_1000:
                    // Timed runs, including 800 m and 1000 m, are reported in seconds.
                    return "s";
                case SportsTestItemType.SitAndReach:
                case SportsTestItemType.StandingLongJump:
                    return "cm";
                case SportsTestItemType.OneMinuteRopeSkipping:
                case SportsTestItemType.OneMinuteSitUp:
                case SportsTestItemType.PullUp:
                    return "个";
                default:
                    return "";
            }
        }
    }
}
