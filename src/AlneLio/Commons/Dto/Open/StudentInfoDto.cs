/*
 * Minimal student record for devices. ClassId is nullable, so a student may have no class, and
 * Year and Semester are plain ints naming the term.
 */
namespace AlneLio.Commons.Dto.Open
{
    /// <summary>
    /// 学生基础信息
    /// </summary>
    public class StudentInfoDto
    {
        public int Id { get; set; }
        public int? ClassId { get; set; }
        public string ClassName { get; set; }
        public int GradeId { get; set; }
        public string GradeName { get; set; }
        public string StudentName { get; set; }
        public string StudentNo { get; set; }
        public string Photo { get; set; }
        public int Year { get; set; }
        public int Semester { get; set; }
    }
}
