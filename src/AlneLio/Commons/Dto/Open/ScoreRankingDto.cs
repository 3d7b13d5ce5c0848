/*
 * Request and response for the score-trend endpoint. The response repeats the Times filter and
 * lists a name, class and achievement for each entry.
 */
namespace AlneLio.Commons.Dto.Open
{
    /// <summary>
    /// 分数趋势请求：Times "1" 本周、"2" 本月、"3" 本学期，其他为全部；Sex "1" 男、"2" 女
    /// </summary>
    public class ScoreRankingDto
    {
        public int OrgId { get; set; }
        public int ProjectKind { get; set; }
        public int ModelType { get; set; }
        public int GradeId { get; set; }
        public string Times { get; set; }
        public string Sex { get; set; }
    }

    /// <summary>
    /// 分数趋势
    /// </summary>
    public class ScoreRankingVo
    {
        public string Times { get; set; }
        public List<RankingVo> Lists { get; set; }
    }

    public class RankingVo
    {
        public string Name { get; set; }
        public string ClassName { get; set; }
        /// <summary>
        /// Achievement is a string here, although AddTrainStudentDto uploads it as an int.
        /// </summary>
        public string Achievement { get; set; }
    }
}
