namespace VOL.Entity.Enum
{
    /// <summary>
    /// 学期：一个学年的两个学期
    /// </summary>
    public enum SemesterEnum
    {
        /// <summary>
        /// 上学期（9月至次年2月）
        /// </summary>
        FirstSemester = 1,

        /// <summary>
        /// 下学期（3月至8月）
        /// </summary>
        SecondSemester = 2,
    }
}
