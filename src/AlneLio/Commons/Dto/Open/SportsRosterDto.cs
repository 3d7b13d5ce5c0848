/*
 * Roster tree returned by SportsRosterList: one roster per class, its named groups, and the
 * students in each group with their class, grade and ordering.
 */
namespace AlneLio.Commons.Dto.Open
{
    /// <summary>
    /// 名单（每个班级一份）
    /// </summary>
    public class SportsRosterDto
    {
        public int Id { get; set; }
        public int OrgId { get; set; }
        public string Name { get; set; }
        public int Status { get; set; }
        public int Type { get; set; }
        public int GradeId { get; set; }
        public int RuleGradeId { get; set; }
        public string GradeName { get; set; }
        /// <summary>
        /// Initialised empty so groups can be appended without a null check; RosterStudentList
        /// inside each group has no initialiser and starts null.
        /// </summary>
        public List<SportsRosterGroupDto> RosterGroupList { get; set; } = new List<SportsRosterGroupDto>();
    }

    /// <summary>
    /// 名单分组
    /// </summary>
    public class SportsRosterGroupDto
    {
        public string GroupName { get; set; }
        public List<SportsRosterStudentDto> RosterStudentList { get; set; }
    }

    /// <summary>
    /// 名单学生
    /// </summary>
    public class SportsRosterStudentDto
    {
        public int Id { get; set; }
        /// <summary>
        /// GroupName appears on each student as well as on the group, so a flat student list still
        /// shows each student's group.
        /// </summary>
        public string GroupName { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int GradeId { get; set; }
        public string GradeName { get; set; }
        public int OrgId { get; set; }
        public int Sex { get; set; }
        public string UserName { get; set; }
        public string StudentNo { get; set; }
        public int UserId { get; set; }
        /// <summary>
        /// GroupOrder is an int position within a group; this DTO does nothing to sort by it.
        /// </summary>
        public int GroupOrder { get; set; }
        public int RosterId { get; set; }
    }
}
