/*
 * Request and response bodies for the training history, ranking and analysis endpoints of
 * DalbeNorController. Requests select a school by OrgId and an exercise by ProjectKind and
 * ModelType, then narrow to a student, a stored training-student row, or a grade and sex. The
 * controller returns responses unchanged, so these property names are the JSON contract with
 * clients, and most display values travel as strings.
 */
namespace AlneLio.Commons.Dto.Open
{
    /// <summary>
    /// 单次训练中的年级排名
    /// </summary>
    public class GradeRankingVo
    {
        public string Rating { get; set; }
        public string MonthRanking { get; set; }
        public string Score { get; set; }
    }

    /// <summary>
    /// 月度历史请求
    /// </summary>
    public class HistoryGetDto
    {
        /// <summary>
        /// Has the same four members as HistoryPersonGetDto, but the two endpoints bind separate
        /// types, so changing one request leaves the other alone.
        /// </summary>
        public int OrgId { get; set; }
        public int ProjectKind { get; set; }
        public int ModelType { get; set; }
        public int StudentId { get; set; }
    }

    /// <summary>
    /// 月度历史
    /// </summary>
    public class TrainHistoryResponseDto
    {
        public string Rating { get; set; }
        public string MonthRanking { get; set; }
        public string Score { get; set; }
    }

    /// <summary>
    /// 单次分析请求
    /// </summary>
    public class HistoryDetailRequestDto
    {
        public int OrgId { get; set; }
        /// <summary>
        /// Identifies one student's row within a training, not the training itself; GradeRankingGet
        /// instead takes studentId and trainId separately.
        /// </summary>
        public int TrainStudentId { get; set; }
    }

    /// <summary>
    /// 单次分析
    /// </summary>
    public class TrainAnalusisVo
    {
        /// <summary>
        /// Data is the fuller record with class, photo, sex and achievement, while SonData repeats
        /// only rating, name and class ranking. Both stay null unless assigned.
        /// </summary>
        public TrainAnalysisItemPersonVo Data { get; set; }
        public TrainAnalysisSonItemVo SonData { get; set; }
    }

    public class TrainAnalysisItemPersonVo
    {
        public string ClassName { get; set; }
        public string HeadImgUrl { get; set; }
        public string Sex { get; set; }
        public string StudentName { get; set; }
        public string Achievement { get; set; }
        public string Rating { get; set; }
        public string ClassRanking { get; set; }
    }

    public class TrainAnalysisSonItemVo
    {
        public string Rating { get; set; }
        public string StudentName { get; set; }
        public string ClassRanking { get; set; }
    }

    /// <summary>
    /// 个人历史请求
    /// </summary>
    public class HistoryPersonGetDto
    {
        public int OrgId { get; set; }
        public int ProjectKind { get; set; }
        public int ModelType { get; set; }
        public int StudentId { get; set; }
    }

    /// <summary>
    /// 个人历史
    /// </summary>
    public class TrainHistoryPersonVo
    {
        public string ClassName { get; set; }
        public string HeadImgUrl { get; set; }
        public string Sex { get; set; }
        public string StudentName { get; set; }
        public string HistoryBestScore { get; set; }
        public string HistoryRanking { get; set; }
        public string MonthBestScore { get; set; }
        public string MonthRanking { get; set; }
    }

    /// <summary>
    /// 排名表请求，Sex 为 "1" 男、"2" 女，其他为全部
    /// </summary>
    public class HistoryPersonListDto
    {
        public int OrgId { get; set; }
        public int ProjectKind { get; set; }
        public int ModelType { get; set; }
        public int GradeId { get; set; }
        /// <summary>
        /// Sex is a string here, unlike the int Sex on the entities and roster DTOs.
        /// </summary>
        public string Sex { get; set; }
    }

    /// <summary>
    /// 排名表
    /// </summary>
    public class TableDataPersonAnalysisVo
    {
        /// <summary>
        /// The three counts are set independently of HistoryList, so the list's length need not
        /// equal any of them.
        /// </summary>
        public int AllCount { get; set; }
        public int JoinCount { get; set; }
        public int PassCount { get; set; }
        public List<PersonAnalysisVo> HistoryList { get; set; }
    }

    public class PersonAnalysisVo
    {
        public string ClassName { get; set; }
        public string StudentName { get; set; }
        /// <summary>
        /// GradeId is nullable here, unlike the int GradeId in the request, so a row may carry no
        /// grade.
        /// </summary>
        public int? GradeId { get; set; }
        public string Sex { get; set; }
        public double Score { get; set; }
        public int Achievement { get; set; }
        public string CreateTime { get; set; }
        public int Rank { get; set; }
    }
}
