namespace AlneLio.Commons.Enum
{
    /// <summary>
    /// 国家学生体质健康标准测试项目。XW_TestingProject.CategoryEnum 存成员名，CategoryValue 存其数值。
    /// </summary>
    public enum SportsTestItemType
    {
        /// <summary>
        /// 身高体重（BMI）
        /// </summary>
        BMI = 1,

        /// <summary>
        /// 肺活量
        /// </summary>
        VitalCapacity = 2,

        /// <summary>
        /// 50米跑
        /// </summary>
        MeterRun_50 = 3,

        /// <summary>
        /// 坐位体前屈
        /// </summary>
        SitAndReach = 4,

        /// <summary>
        /// 一分钟跳绳
        /// </summary>
        OneMinuteRopeSkipping = 5,

        /// <summary>
        /// 一分钟仰卧起坐
        /// </summary>
        OneMinuteSitUp = 6,

        /// <summary>
        /// 50米×8往返跑
        /// </summary>
        ShuttleRun_50x8 = 7,

        /// <summary>
        /// 立定跳远
        /// </summary>
        StandingLongJump = 8,

        /// <summary>
        /// 引体向上
        /// </summary>
        PullUp = 9,

        /// <summary>
        /// 800米跑
        /// </summary>
        MeterRun_800 = 10,

        /// <summary>
        /// 1000米跑
        /// </summary>
        MeterRun_1000 = 11,
    }
}
