/*
 * Scoring rules a device reads per school, grade and project mode. Items, Pluses and ScoreScopes
 * are three lists of the same item type.
 */
namespace AlneLio.Commons.Dto.Open
{
    /// <summary>
    /// 评分标准（按项目模式和年级）
    /// </summary>
    public class ScoreRuleDto
    {
        public int GradeId { get; set; }
        public int OrgId { get; set; }
        public int ProjectKind { get; set; }
        public string ProjectName { get; set; }
        public int ModelType { get; set; }
        public int RuleType { get; set; }
        public int ProjectId { get; set; }
        public List<ScoreRuleItemDto> Items { get; set; }
        public List<ScoreRuleItemDto> Pluses { get; set; }
        public List<ScoreRuleItemDto> ScoreScopes { get; set; }
    }

    /// <summary>
    /// 评分标准项：Min &lt;= 成绩 &lt; Max 得 Score 分
    /// </summary>
    public class ScoreRuleItemDto
    {
        public int Id { get; set; }
        public int Sex { get; set; }
        public string Name { get; set; }
        public float Score { get; set; }
        /// <summary>
        /// Example: an item with Min 60, Max 70 and Score 80 gives 80 points to a result of 65,
        /// while exactly 70 belongs to the next item because Max is exclusive.
        /// </summary>
        public float Max { get; set; }
        public float Min { get; set; }
    }
}
