/*
 * Project entry for the big screen's item selector, pairing the enum's name and value with a unit
 * string of the kind Tool.GetUnit returns.
 */
namespace AlneLio.Commons.Dto.LargeScreen
{
    /// <summary>
    /// 大屏项目列表
    /// </summary>
    public class SportsProjectListDto
    {
        public int ProjectId { get; set; }
        public string ProjectName { get; set; }
        public int CategoryValue { get; set; }
        public string CategoryEnum { get; set; }
        public string Unit { get; set; }
    }
}
