/*
 * Response shape of ItemResultLargeScreenData, holding school-wide counts, per-item rankings and
 * class rankings in one object.
 */
namespace AlneLio.Commons.Dto.LargeScreen
{
    /// <summary>
    /// 学校体测大屏综合信息
    /// </summary>
    public class LargeScreenDto
    {
        /// <summary>
        /// BasicInfo starts as an object with zero counts, while the two lists stay null unless
        /// assigned and then serialize as null.
        /// </summary>
        public BasicInfoDto BasicInfo { get; set; } = new BasicInfoDto();
        public List<ItemDataDto> ItemDatalist { get; set; }
        public List<ClassSportsRankingDto> ClassSportsRankList { get; set; }
    }

    /// <summary>
    /// 基础信息：男女人数、本周训练次数及较上周增量
    /// </summary>
    public class BasicInfoDto
    {
        public int FemaleCount { get; set; }
        public int MaleCount { get; set; }
        public int WeekTrainingCount { get; set; }
        /// <summary>
        /// Increase is signed, so a week with fewer sessions than the last gives a negative value;
        /// for example, 8 sessions after 10 gives -2.
        /// </summary>
        public int Increase { get; set; }
    }

    /// <summary>
    /// 单个项目的优秀率和男女前十
    /// </summary>
    public class ItemDataDto
    {
        public int CategoryValue { get; set; }
        /// <summary>
        /// ExcellentRate is an int, so any percentage is carried as a whole number.
        /// </summary>
        public int ExcellentRate { get; set; }
        public List<StudentScoreRankingDto> MaleRankList { get; set; }
        public List<StudentScoreRankingDto> FemaleRankList { get; set; }
    }

    public class StudentScoreRankingDto
    {
        public int Rank { get; set; }
        public string StudentNo { get; set; }
        public string StudentName { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// 班级排行
    /// </summary>
    public class ClassSportsRankingDto
    {
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int Count { get; set; }
        public int ExcellentRate { get; set; }
        public int Rank { get; set; }
    }
}
