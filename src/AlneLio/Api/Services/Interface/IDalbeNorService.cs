/*
 * Service contract behind DalbeNorController, with one method per action and identical parameters.
 * Adding an endpoint means adding a method here, an action in the controller, and its body in
 * DalbeNorService, which Startup registers per request.
 */
using AlneLio.Commons.Dto.Open;

namespace AlneLio.Api.Services.Interface
{
    public interface IDalbeNorService
    {
        Task<DeviceInfoDto> DeviceInfo(string deviceSerial);
        Task<List<ProjectModeDto>> SportsModelTypeList();
        Task<List<TestingProjectDto>> OrgSportsProjectList(int orgId);
        Task<List<StudentInfoDto>> MinimumOfStudentInfoList(int orgId);
        /// <summary>
        /// The default 0 for userId only matters to callers of the interface itself, because the
        /// controller always passes a value.
        /// </summary>
        Task<List<SportsRosterDto>> SportsRosterList(int orgId, int userId = 0);
        Task<FaceListOfDevicePageDto> FaceListOfDevicePage(FaceListOfDeviceDto dto);
        Task<List<ScoreRuleDto>> ScoreRules(int orgId);
        Task<TrainDto> AddTrain(AddTrainDto dto);
        Task<GradeRankingVo> GradeRankingGet(int studentId, int trainId);
        Task<TrainHistoryResponseDto> HistoryGet(HistoryGetDto dto);
        Task<TrainAnalusisVo> TrainAnalysisHistoryDetail(HistoryDetailRequestDto dto);
        Task<TrainHistoryPersonVo> HistoryPersonGet(HistoryPersonGetDto dto);
        Task<TableDataPersonAnalysisVo> HistoryPersonListGet(HistoryPersonListDto dto);
        Task<List<GradeVo>> GetGradeListByOrg(int orgId);
        Task<ScoreRankingVo> ScoreRanking(ScoreRankingDto dto);
        Task<List<ProjectVo>> GetProjectInfo(int orgId);
        Task<bool> AddWeBankUserFace(AddWeBankUserFaceDto dto);
    }
}
