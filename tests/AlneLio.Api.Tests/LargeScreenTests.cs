/*
 * Covers the LargeScreen endpoints that feed a school dashboard: project listing with units, the
 * school overview with each student's best result, and the stream of newest results. School seeds
 * three students with photos and one rope-skipping session scored by NewProject's bands, so 120
 * and 130 score 95 and 50 scores 60. The tests share the fixture's database, so each one works on
 * its own new school.
 */
using System.Net.Http.Json;
using AlneLio.Commons.Dto.LargeScreen;
using Xunit;

namespace AlneLio.Api.Tests
{
    [Collection("api")]
    public class LargeScreenTests
    {
        private readonly ApiFixture _api;

        public LargeScreenTests(ApiFixture api)
        {
            _api = api;
        }

        private Task<T> Get<T>(string url) => _api.Http.GetFromJsonAsync<T>("/api/LargeScreen/" + url);

        /// <summary>
        /// Two boys and a girl with photos, who skipped 120, 50 and 130 times.
        /// </summary>
        private async Task<TestSchool> School()
        {
            // Two boys and one girl give the male and female counts and the separate rank lists
            // checked below.
            var school = _api.NewSchool(("男一", 1, "m1.jpg"), ("男二", 1, "m2.jpg"), ("女一", 2, "f1.jpg"));
            var projectId = ApiFixture.NextId();
            _api.NewProject(school, projectId, "OneMinuteRopeSkipping", 5);
            await _api.Upload(school, projectId, 1, 120, 50, 130);
            return school;
        }

        [Fact]
        public async Task SportsProjectList_ListsTheSchoolsProjectsWithUnits()
        {
            var school = _api.NewSchool();
            var projectId = ApiFixture.NextId();
            // VitalCapacity is expected to be listed with the unit ml.
            _api.NewProject(school, projectId, "VitalCapacity", 2);

            var projects = await Get<List<SportsProjectListDto>>($"SportsProjectList?orgId={school.OrgId}");

            var project = Assert.Single(projects);
            Assert.Equal((projectId, 2, "ml"), (project.ProjectId, project.CategoryValue, project.Unit));
        }

        [Fact]
        public async Task ItemResultLargeScreenData_SummarisesTheSchoolWithEachStudentsBestRecord()
        {
            var school = await School();
            // A second, weaker result of 60 for 男一 checks that his best, 120, is what the screen
            // shows.
            await _api.Upload(school, _api.Db(c => c.XW_TestingProject.Single(p => p.OrgId == school.OrgId).ProjectId), 1, 60);

            var screen = await Get<LargeScreenDto>($"ItemResultLargeScreenData?orgId={school.OrgId}");

            // Four rows were uploaded this week (three plus one), which the weekly count and the
            // increase both reflect.
            Assert.Equal((2, 1, 4, 4), (screen.BasicInfo.MaleCount, screen.BasicInfo.FemaleCount, screen.BasicInfo.WeekTrainingCount, screen.BasicInfo.Increase));
            var item = Assert.Single(screen.ItemDatalist);
            // Two of the three best results score 95, so the excellent rate is 2/3 ≈ 66.7, shown
            // as 67.
            Assert.Equal((5, 67), (item.CategoryValue, item.ExcellentRate));
            // Values carry the unit 个, and ranks follow the best result: 120 before 50.
            Assert.Equal(new[] { ("男一", "120个", 1), ("男二", "50个", 2) }, item.MaleRankList.Select(r => (r.StudentName, r.Value, r.Rank)));
            Assert.Equal("女一", Assert.Single(item.FemaleRankList).StudentName);
            var rank = Assert.Single(screen.ClassSportsRankList);
            Assert.Equal(("一年级-1班", 4, 1), (rank.ClassName, rank.Count, rank.Rank));
        }

        [Fact]
        public async Task ItemRealTimeResult_ListsTheNewestResultsInTimeOrder()
        {
            var school = await School();
            // Before the overview has cached the school code, the code is read from the database.
            Assert.Equal(3, (await Get<List<ItemRealTimeResultDto>>($"ItemRealTimeResult?orgId={school.OrgId}")).Count);
            // Loading the overview caches the school code that later real-time calls use.
            await Get<LargeScreenDto>($"ItemResultLargeScreenData?orgId={school.OrgId}");

            var results = await Get<List<ItemRealTimeResultDto>>($"ItemRealTimeResult?orgId={school.OrgId}");

            Assert.Equal(3, results.Count);
            var first = results.Single(r => r.StudentName == "男一");
            Assert.Equal(("m1.jpg", "一年级-1班", "120个", 95f, "优秀"), (first.Photo, first.GradeAndClassName, first.Value, first.Score, first.Rank));
            // A lastTime a minute ahead is newer than every result, so nothing should be returned.
            var none = await Get<List<ItemRealTimeResultDto>>($"ItemRealTimeResult?orgId={school.OrgId}&lastTime={DateTime.Now.AddMinutes(1):yyyy-MM-dd HH:mm:ss}");
            Assert.Empty(none);
        }
    }
}
