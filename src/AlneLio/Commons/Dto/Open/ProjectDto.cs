/*
 * Project-level DTOs for the device API: exercise modes, a school's test projects with open and
 * show flags, project details keyed by kind, id and mode, and grade options for filters.
 */
namespace AlneLio.Commons.Dto.Open
{
    /// <summary>
    /// 项目模式
    /// </summary>
    public class ProjectModeDto
    {
        public int Id { get; set; }
        /// <summary>
        /// ProjectKind is the same key that history and ranking requests send alongside ModelType.
        /// </summary>
        public int ProjectKind { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// 学校测试项目
    /// </summary>
    public class TestingProjectDto
    {
        public int ProjectId { get; set; }
        public bool IsOpen { get; set; }
        public bool IsShow { get; set; }
        public string ProjectName { get; set; }
    }

    /// <summary>
    /// 项目信息
    /// </summary>
    public class ProjectVo
    {
        public int ProjectKind { get; set; }
        public int ProjectId { get; set; }
        public int ModelType { get; set; }
        public string ProjectName { get; set; }
    }

    /// <summary>
    /// 年级
    /// </summary>
    public class GradeVo
    {
        public int GradeId { get; set; }
        public string GradeName { get; set; }
    }
}
