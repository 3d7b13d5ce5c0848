/*
 * Contract for the big-screen queries, implemented by LargeScreenService and registered per
 * request in Startup.
 */
using AlneLio.Commons.Dto.LargeScreen;

namespace AlneLio.Api.Services.Interface
{
    public interface ILargeScreenService
    {
        Task<List<SportsProjectListDto>> SportsProjectList(int orgId);
        Task<LargeScreenDto> ItemResultLargeScreenData(int orgId);
        Task<List<ItemRealTimeResultDto>> ItemRealTimeResult(int orgId, DateTime? lastTime = null);
    }
}
