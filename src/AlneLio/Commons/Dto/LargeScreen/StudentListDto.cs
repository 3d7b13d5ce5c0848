/*
 * Minimal cached student record holding number, sex and photo, without a name.
 */
namespace AlneLio.Commons.Dto.LargeScreen
{
    /// <summary>
    /// 学校学生（缓存用）
    /// </summary>
    public class StudentListDto
    {
        public string StudentNo { get; set; }
        public int Sex { get; set; }
        public string Photo { get; set; }
    }
}
