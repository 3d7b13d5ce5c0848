/*
 * Flattened test result cached for the big screen, with one record per student result. It combines
 * school, class, grade, teacher, student and scoring fields.
 */
namespace AlneLio.Commons.Dto.LargeScreen
{
    /// <summary>
    /// 学校体测成绩（缓存用）
    /// </summary>
    public class SportsTestDataDto
    {
        public string SchoolCode { get; set; }
        public int CategoryValue { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int GradeId { get; set; }
        public string GradeName { get; set; }
        public int TeacherId { get; set; }
        public string StudentNo { get; set; }
        public string StudentName { get; set; }
        public int Sex { get; set; }
        public DateTime ScoreTime { get; set; }
        /// <summary>
        /// Height and Weight are nullable, so a result can be stored without them.
        /// </summary>
        public float? Height { get; set; }
        public float? Weight { get; set; }
        public float Value { get; set; }
        public float Score { get; set; }
        public string Rank { get; set; }
    }
}
