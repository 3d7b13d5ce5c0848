/*
 * HTTP surface for the physical-test devices. Each action forwards its query-string or JSON-body
 * arguments to the injected IDalbeNorService and returns the result unchanged, so the controller
 * adds no logic of its own. Routes follow api/DalbeNor/{ActionName}. GET actions bind simple
 * parameters from the query string, and POST actions bind one DTO from the body under
 * [ApiController] rules.
 */
using AlneLio.Api.Services.Interface;
using AlneLio.Commons.Dto.Open;
using Microsoft.AspNetCore.Mvc;

namespace AlneLio.Api.Controllers
{
    /// <summary>
    /// 体测设备接口
    /// </summary>
    [ApiController]
    [Route("api/[controller]/[action]")]
    public class DalbeNorController : ControllerBase
    {
        private readonly IDalbeNorService _service;

        /// <summary>
        /// The service is registered as scoped in Startup.ConfigureServices, so each request gets
        /// its own instance.
        /// </summary>
        public DalbeNorController(IDalbeNorService service)
        {
            _service = service;
        }

        [HttpGet]
        public async Task<DeviceInfoDto> DeviceInfo(string deviceSerial) => await _service.DeviceInfo(deviceSerial);

        [HttpGet]
        public async Task<List<ProjectModeDto>> SportsModelTypeList() => await _service.SportsModelTypeList();

        [HttpGet]
        public async Task<List<TestingProjectDto>> OrgSportsProjectList(int orgId) => await _service.OrgSportsProjectList(orgId);

        [HttpGet]
        public async Task<List<StudentInfoDto>> MinimumOfStudentInfoList(int orgId) => await _service.MinimumOfStudentInfoList(orgId);

        /// <summary>
        /// userId is optional; when the query parameter is omitted, the service receives 0.
        /// </summary>
        [HttpGet]
        public async Task<List<SportsRosterDto>> SportsRosterList(int orgId, int userId = 0) => await _service.SportsRosterList(orgId, userId);

        /// <summary>
        /// Paging arguments come as a body DTO rather than query parameters, which is why this is a
        /// POST.
        /// </summary>
        [HttpPost]
        public async Task<FaceListOfDevicePageDto> FaceListOfDevicePage(FaceListOfDeviceDto dto) => await _service.FaceListOfDevicePage(dto);

        [HttpGet]
        public async Task<List<ScoreRuleDto>> ScoreRules(int orgId) => await _service.ScoreRules(orgId);

        /// <summary>
        /// Returns TrainDto, which holds the saved record's Id plus an Id for each student row.
        /// </summary>
        [HttpPost]
        public async Task<TrainDto> AddTrain(AddTrainDto dto) => await _service.AddTrain(dto);

        /// <summary>
        /// Both ids are non-nullable ints, so a missing query parameter binds as 0 rather than
        /// failing.
        /// </summary>
        [HttpGet]
        public async Task<GradeRankingVo> GradeRankingGet(int studentId, int trainId) => await _service.GradeRankingGet(studentId, trainId);

        [HttpPost]
        public async Task<TrainHistoryResponseDto> HistoryGet(HistoryGetDto dto) => await _service.HistoryGet(dto);

        [HttpPost]
        public async Task<TrainAnalusisVo> TrainAnalysisHistoryDetail(HistoryDetailRequestDto dto) => await _service.TrainAnalysisHistoryDetail(dto);

        [HttpPost]
        public async Task<TrainHistoryPersonVo> HistoryPersonGet(HistoryPersonGetDto dto) => await _service.HistoryPersonGet(dto);

        [HttpPost]
        public async Task<TableDataPersonAnalysisVo> HistoryPersonListGet(HistoryPersonListDto dto) => await _service.HistoryPersonListGet(dto);

        [HttpGet]
        public async Task<List<GradeVo>> GetGradeListByOrg(int orgId) => await _service.GetGradeListByOrg(orgId);

        [HttpPost]
        public async Task<ScoreRankingVo> ScoreRanking(ScoreRankingDto dto) => await _service.ScoreRanking(dto);

        [HttpGet]
        public async Task<List<ProjectVo>> GetProjectInfo(int orgId) => await _service.GetProjectInfo(orgId);

        /// <summary>
        /// The body carries a base64 photo in PicUrlA, and the boolean result becomes the response
        /// body.
        /// </summary>
        [HttpPost]
        public async Task<bool> AddWeBankUserFace(AddWeBankUserFaceDto dto) => await _service.AddWeBankUserFace(dto);
    }
}
