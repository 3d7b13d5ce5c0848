/*
 * Computes the current school term once, at construction, from the server's local clock.
 */
using VOL.Entity.Enum;

namespace AlneLio.Commons.Dto.Common
{
    /// <summary>
    /// 当前学期：3月至8月为下学期，9月至次年2月为上学期，Year 为该学期开始的年份
    /// </summary>
    public class SemesterDto
    {
        public SemesterDto()
        {
            var today = DateTime.Now;
            if (today.Month >= 3 && today.Month <= 8)
            {
                Year = today.Year;
                Semester = SemesterEnum.SecondSemester;
            }
            else
            {
                // January and February belong to the term that began the previous September, so
                // Year is decremented: month 2 of year Y gives Year Y-1.
                Year = today.Month >= 9 ? today.Year : today.Year - 1;
                Semester = SemesterEnum.FirstSemester;
            }
        }

        public int Year { get; set; }

        public SemesterEnum Semester { get; set; }
    }
}
