/*
 * One row of the big screen's live results feed. Value and ScoreTime are strings, unlike the float
 * and DateTime in SportsTestDataDto, so any formatting happens before this object is built.
 */
namespace AlneLio.Commons.Dto.LargeScreen
{
    /// <summary>
    /// 项目实时成绩
    /// </summary>
    public class ItemRealTimeResultDto
    {
        public string StudentNo { get; set; }
        public string StudentName { get; set; }
        public string Photo { get; set; }
        public string GradeAndClassName { get; set; }
        public int CategoryValue { get; set; }
        public string Value { get; set; }
        public float Score { get; set; }
        public string Rank { get; set; }
        public string ScoreTime { get; set; }
    }
}
