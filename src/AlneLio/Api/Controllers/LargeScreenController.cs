/*
 * Read-only endpoints for a school's test-results big screen; each takes the school's orgId and
 * delegates straight to ILargeScreenService.
 */
using AlneLio.Api.Services.Interface;
using AlneLio.Commons.Dto.LargeScreen;
using Microsoft.AspNetCore.Mvc;

namespace AlneLio.Api.Controllers
{
    /// <summary>
    /// 学校体测大屏接口
    /// </summary>
    [ApiController]
    [Route("api/[controller]/[action]")]
    public class LargeScreenController : ControllerBase
    {
        private readonly ILargeScreenService _service;

        public LargeScreenController(ILargeScreenService service)
        {
            _service = service;
        }

        [HttpGet]
        public async Task<List<SportsProjectListDto>> SportsProjectList(int orgId) => await _service.SportsProjectList(orgId);

        [HttpGet]
        public async Task<LargeScreenDto> ItemResultLargeScreenData(int orgId) => await _service.ItemResultLargeScreenData(orgId);

        /// <summary>
        /// lastTime is optional and reaches the service as null when omitted, so a client can pass
        /// a time from a previous poll; the filtering itself is up to the service.
        /// </summary>
        [HttpGet]
        public async Task<List<ItemRealTimeResultDto>> ItemRealTimeResult(int orgId, DateTime? lastTime = null) => await _service.ItemRealTimeResult(orgId, lastTime);
    }
}
