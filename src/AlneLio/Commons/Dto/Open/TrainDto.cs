/*
 * Upload and result shapes for AddTrain. AutoMapper copies AddTrainDto onto XW_SportsTestData and
 * each AddTrainStudentDto onto XW_TrainStudents by matching names, then maps the saved entities
 * back to TrainDto and TrainStudentDto. Renaming a member on only one side leaves that column
 * unset by the mapper.
 */
namespace AlneLio.Commons.Dto.Open
{
    /// <summary>
    /// 设备上传的一次训练成绩，成员名与 XW_SportsTestData 一致
    /// </summary>
    public class AddTrainDto
    {
        /// <summary>
        /// Almost every member is nullable, so fields the device omits arrive as null and are
        /// copied to the entity as null.
        /// </summary>
        public int? OrgId { get; set; }
        public int? ProjectId { get; set; }
        public int? ProjectKind { get; set; }
        public int? ModelType { get; set; }
        public string ClassName { get; set; }
        public int? TrainCount { get; set; }
        public string StartTime { get; set; }
        /// <summary>
        /// Defaults to an empty list, so a body without StudentList still binds to a non-null list.
        /// </summary>
        public List<AddTrainStudentDto> StudentList { get; set; } = new List<AddTrainStudentDto>();
    }

    /// <summary>
    /// 上传成绩中的学生行，成员名与 XW_TrainStudents 一致
    /// </summary>
    public class AddTrainStudentDto
    {
        public int StudentId { get; set; }
        public string StudentNo { get; set; }
        public string StudentName { get; set; }
        /// <summary>
        /// Sex is a nullable double here, unlike the int Sex used elsewhere.
        /// </summary>
        public double? Sex { get; set; }
        public int GradeId { get; set; }
        public string GradeName { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int? TeacherId { get; set; }
        public string Teacher { get; set; }
        public int? Achievement { get; set; }
        public int? Achievement2 { get; set; }
        public int? OriginalAchievement { get; set; }
        public double? Score { get; set; }
        public int? Rating { get; set; }
        public double? PlusesScore { get; set; }
        public string CreateTime { get; set; }
        public int? OrgId { get; set; }
    }

    /// <summary>
    /// 保存后的训练记录
    /// </summary>
    public class TrainDto
    {
        public int Id { get; set; }
        public List<TrainStudentDto> StudentList { get; set; }
    }

    /// <summary>
    /// 保存后的学生行
    /// </summary>
    public class TrainStudentDto
    {
        public int Id { get; set; }
        /// <summary>
        /// StudentId is returned beside the new row Id, which lets each saved row be matched to the
        /// student that was uploaded.
        /// </summary>
        public int StudentId { get; set; }
    }
}
