/*
 * Exercises the device-facing DalbeNor endpoints over HTTP against the shared fixture: each test
 * seeds its own school, project, mode or device, calls one endpoint, and checks the JSON it
 * returns or the rows it writes. The scoring tests rely on NewProject's two bands, so an
 * achievement below 100 scores 60 (及格) and one from 100 up to 1000 scores 95 (优秀). Session builds
 * the common case of one uploaded boy-and-girl session, which the ranking tests reuse. Because the
 * database is shared, queries filter by the test's own school code or generated ids, and listings
 * not scoped that way are checked with Contains rather than Single.
 */
using System.Net.Http.Json;
using AlneLio.Api.SmartSportsEntitys;
using AlneLio.Commons.Dto.Open;
using VOL.Entity.Enum;
using Xunit;

namespace AlneLio.Api.Tests
{
    [Collection("api")]
    public class DalbeNorTests
    {
        private readonly ApiFixture _api;

        public DalbeNorTests(ApiFixture api)
        {
            _api = api;
        }

        /// <summary>
        /// GetFromJsonAsync throws on a non-success status, so both helpers fail the test on any
        /// HTTP error.
        /// </summary>
        private Task<T> Get<T>(string url) => _api.Http.GetFromJsonAsync<T>("/api/DalbeNor/" + url);

        private async Task<T> Post<T>(string action, object body)
        {
            var response = await _api.Http.PostAsJsonAsync("/api/DalbeNor/" + action, body);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<T>();
        }

        /// <summary>
        /// A school with a boy and a girl, a rope-skipping project and one uploaded session in
        /// mode 1: the boy 120 (95 points), the girl 50 (60 points).
        /// </summary>
        private async Task<(TestSchool School, int ProjectId, TrainDto Train)> Session()
        {
            var school = _api.NewSchool(("男生", 1, null), ("女生", 2, null));
            var projectId = ApiFixture.NextId();
            _api.NewProject(school, projectId, "OneMinuteRopeSkipping", 5);
            // With the bands from NewProject, the boy's 120 lands in [100, 1000) for 95 points and
            // the girl's 50 in [0, 100) for 60.
            return (school, projectId, await _api.Upload(school, projectId, 1, 120, 50));
        }

        [Fact]
        public async Task DeviceInfo_ReturnsTheDevicesSchool()
        {
            // A fresh serial makes the lookup hit only the device seeded here.
            var serial = Guid.NewGuid().ToString("N");
            _api.Seed(new XW_Device { DeviceSerial = serial, DeviceName = "跳绳机", OrgId = 42 });

            var device = await Get<DeviceInfoDto>($"DeviceInfo?deviceSerial={serial}");

            Assert.Equal(42, device.OrgId);
            Assert.Equal("跳绳机", device.DeviceName);
        }

        [Fact]
        public async Task SportsModelTypeList_ListsTheModes()
        {
            var mode = new XW_ProjectMode { ProjectKind = ApiFixture.NextId(), Name = "计时模式", CategoryEnum = "OneMinuteRopeSkipping" };
            _api.Seed(mode);

            var modes = await Get<List<ProjectModeDto>>("SportsModelTypeList");

            Assert.Contains(modes, m => m.Id == mode.Id && m.ProjectKind == mode.ProjectKind && m.Name == "计时模式");
        }

        [Fact]
        public async Task OrgSportsProjectList_ListsTheProjects()
        {
            var projectId = ApiFixture.NextId();
            // OrgId 1 is also used by other tests, so the check below looks for this project id
            // among the results instead of expecting a single row.
            _api.Seed(new XW_TestingProject { OrgId = 1, ProjectId = projectId, ProjectName = "一分钟跳绳", CategoryEnum = "OneMinuteRopeSkipping", CategoryValue = 5, IsOpen = true });

            var projects = await Get<List<TestingProjectDto>>("OrgSportsProjectList?orgId=1");

            // IsShow is never set on the seeded row, so the listing is expected to report it as
            // false.
            Assert.Contains(projects, p => p.ProjectId == projectId && p.IsOpen && !p.IsShow && p.ProjectName == "一分钟跳绳");
        }

        [Fact]
        public async Task GetProjectInfo_GivesEachModeItsProject()
        {
            var mode = new XW_ProjectMode { ProjectKind = ApiFixture.NextId(), Name = "计数模式", CategoryEnum = "OneMinuteSitUp" };
            _api.Seed(mode);

            var infos = await Get<List<ProjectVo>>("GetProjectInfo?orgId=1");

            // Each mode is expected to come back with its own Id as ModelType and its ProjectKind
            // as both ProjectId and ProjectKind.
            Assert.Contains(infos, p => p.ModelType == mode.Id && p.ProjectId == mode.ProjectKind && p.ProjectKind == mode.ProjectKind && p.ProjectName == "计数模式");
        }

        [Fact]
        public async Task StudentInfoList_TakesGradeFromTheClass()
        {
            var school = _api.NewSchool(("张三", 1, "a.jpg"));

            var students = await Get<List<StudentInfoDto>>($"MinimumOfStudentInfoList?orgId={school.OrgId}");

            var student = Assert.Single(students);
            // The grade's Year is stored as the string "2026" but returned as the number 2026,
            // together with the grade's semester.
            Assert.Equal((school.Grade.Id, "一年级", 2026, 1), (student.GradeId, student.GradeName, student.Year, student.Semester));
            Assert.Equal((school.Class.Id, "张三", "a.jpg"), (student.ClassId.Value, student.StudentName, student.Photo));
        }

        [Fact]
        public async Task SportsRosterList_GroupsEachClassWithItsStudents()
        {
            var school = _api.NewSchool(("张三", 1, null), ("李四", 2, null));

            var rosters = await Get<List<SportsRosterDto>>($"SportsRosterList?orgId={school.OrgId}&userId=0");

            var roster = Assert.Single(rosters);
            Assert.Equal(("1班", "一年级"), (roster.Name, roster.GradeName));
            var group = Assert.Single(roster.RosterGroupList);
            // The two students are expected in the order they were seeded, with the girl (sex 2)
            // second.
            Assert.Equal(new[] { "张三", "李四" }, group.RosterStudentList.Select(s => s.UserName));
            Assert.Equal(2, group.RosterStudentList[1].Sex);
        }

        [Fact]
        public async Task FaceListOfDevicePage_PagesOnlyStudentsWithAPhoto()
        {
            // Only 甲 and 丙 have a usable photo: 乙's is null and 丁's is a single space, and both
            // are expected to be left out.
            var school = _api.NewSchool(("甲", 1, "a.jpg"), ("乙", 1, null), ("丙", 2, "c.jpg"), ("丁", 2, " "));

            var page = await Post<FaceListOfDevicePageDto>("FaceListOfDevicePage", new FaceListOfDeviceDto { OrgId = school.OrgId, PageNo = 2, PageSize = 1 });

            // Two faces at one per page give two pages; page 2 holds the second face, 丙.
            Assert.Equal((2, 2, 2), (page.Total, page.Pages, page.PageNum));
            var face = Assert.Single(page.List);
            // The face id a device receives is the student number, not the database id.
            Assert.Equal(("c.jpg", school.Students[2].StudentNo), (face.FaceUrl, face.FaceId));
        }

        [Fact]
        public async Task ScoreRules_GiveEachGradeTheStandardsOfTheModesCategories()
        {
            var school = _api.NewSchool();
            var kind = ApiFixture.NextId();
            var category = "C" + kind;
            _api.NewProject(school, kind, category, 5);
            // The mode lists two categories separated by a comma; only the first has standards, so
            // the second is expected to add no items.
            var mode = new XW_ProjectMode { ProjectKind = kind, Name = "模式", CategoryEnum = category + ",Unknown" };
            _api.Seed(mode);

            var rules = await Get<List<ScoreRuleDto>>($"ScoreRules?orgId={school.OrgId}");

            var rule = Assert.Single(rules, r => r.ModelType == mode.Id);
            Assert.Equal((school.Grade.Id, kind, school.OrgId), (rule.GradeId, rule.ProjectId, rule.OrgId));
            // Four items come from two sexes times two bands; the Min values show the upper band
            // listed before the lower one for each sex.
            Assert.Equal(4, rule.Items.Count);
            Assert.Equal(new[] { 100f, 100f, 0f, 0f }, rule.Items.Select(i => i.Min));
            // Names "1" and "3" match Util.GetRank for the bands' scores of 95 and 60.
            Assert.Equal(new[] { "1", "3" }, new[] { rule.Items[0].Name, rule.Items[3].Name });
        }

        [Fact]
        public async Task AddTrain_SavesTheSessionAndScoresEachStudent()
        {
            var (school, _, train) = await Session();

            Assert.True(train.Id > 0);
            Assert.Equal(2, train.StudentList.Count);
            var rows = _api.Db(c => c.XW_TrainStudents.Where(x => x.XW_SportsTestDataId == train.Id).OrderBy(x => x.Id).ToList());
            Assert.Equal(train.StudentList.Select(s => s.Id), rows.Select(r => r.Id));
            // Ratings 1 and 3 are the GetRank codes for 95 and 60, stored next to each student's
            // score.
            Assert.Equal(new[] { (95.0, 1), (60.0, 3) }, rows.Select(r => (r.Score, r.Rating.Value)));
            Assert.All(rows, r => Assert.Equal(school.OrgId, r.OrgId));
            var values = _api.Db(c => c.SportsTestValue.Where(x => x.SchoolCode == school.Code).OrderBy(x => x.Id).ToList());
            // One test value per student is written to the school-level table with the raw
            // achievement, score and rank name.
            Assert.Equal(new[] { (120f, 95f, "优秀"), (50f, 60f, "及格") }, values.Select(v => (v.Value, v.Score, v.Rank)));
            // CategoryValue 5 comes from the project seeded in Session, and every value is marked
            // as coming from a device.
            Assert.All(values, v => Assert.Equal((DataSource.PadInput, 5, school.Class.Id), (v.DataSource, v.CategoryValue, v.ClassId)));
        }

        [Fact]
        public async Task AddTrain_ConvertsUnitsAndMatchesStandardsHalfOpen()
        {
            var school = _api.NewSchool(("甲", 1, null), ("乙", 2, null));
            int bmi = ApiFixture.NextId(), run = ApiFixture.NextId();
            // Projects 4 and 21 use fixed ids because the tests expect those ids to be handled
            // specially; NextId starts above them, so generated ids don't collide.
            _api.NewProject(school, 4, "SitAndReach", 4);
            _api.NewProject(school, 21, "StandingLongJump", 8);
            _api.NewProject(school, bmi, "BMI", 1);
            _api.NewProject(school, run, "MeterRun_50", 3);

            // Project 4 arrives ten times larger; 100 is the lower edge of the upper band. A zero is untested.
            var sitAndReach = await _api.Upload(school, 4, 1, 1000, 0);
            // Project 21 is scored on Achievement2.
            var jump = await _api.Upload(school, 21, 1, ApiFixture.Row(school, 0, 50, 150));
            // The expected values give 1700 → height 170, 6050 → weight 60.5 and 215 → BMI 21.5,
            // each divided by 10.
            await _api.Upload(school, bmi, 1, ApiFixture.Row(school, 0, 1700, 215, 6050));
            // The expected value 8.45 is 8450 divided by 1000.
            await _api.Upload(school, run, 1, 8450);

            var students = _api.Db(c => c.XW_TrainStudents.Where(x => x.XW_SportsTestDataId == sitAndReach.Id || x.XW_SportsTestDataId == jump.Id).OrderBy(x => x.Id).ToList());
            // 1000 is stored as 100 and lands on the upper band's inclusive lower edge for 95; the
            // jump's 50 still scores 95 because its Achievement2 is 150.
            Assert.Equal(new[] { (100, 95.0), (0, 60.0), (50, 95.0) }, students.Select(s => (s.Achievement.Value, s.Score)));
            var values = _api.Db(c => c.SportsTestValue.Where(x => x.SchoolCode == school.Code).ToList()).ToDictionary(v => v.CategoryEnum);
            // ToDictionary would throw on a repeated category, so a count of 4 also shows the zero
            // sit-and-reach row left no test value.
            Assert.Equal(4, values.Count);
            Assert.Equal((100f, "优秀"), (values["SitAndReach"].Value, values["SitAndReach"].Rank));
            // BMI 21.5 falls in the [0, 100) band, which sets the stored score as well as the rank.
            Assert.Equal((21.5f, 170f, 60.5f, 60f), (values["BMI"].Value, values["BMI"].Height.Value, values["BMI"].Weight.Value, values["BMI"].Score));
            Assert.Equal(8.45f, values["MeterRun_50"].Value);
        }

        [Fact]
        public async Task GradeRankingGet_RanksTheStudentInTheSession()
        {
            var (school, _, train) = await Session();

            var ranking = await Get<GradeRankingVo>($"GradeRankingGet?studentId={school.Students[1].Id}&trainId={train.Id}");

            // The girl's 50 is behind the boy's 120 in this month's session, so she ranks 2.
            Assert.Equal(("及格", "2", "60"), (ranking.Rating, ranking.MonthRanking, ranking.Score));
        }

        [Fact]
        public async Task HistoryGet_RanksTheStudentThisMonth()
        {
            var (school, projectId, _) = await Session();

            var history = await Post<TrainHistoryResponseDto>("HistoryGet", new HistoryGetDto { OrgId = school.OrgId, ProjectKind = projectId, ModelType = 1, StudentId = school.Students[0].Id });
            // No session was uploaded in mode 2, so there is nothing to rank and MonthRanking
            // stays null.
            var untested = await Post<TrainHistoryResponseDto>("HistoryGet", new HistoryGetDto { OrgId = school.OrgId, ProjectKind = projectId, ModelType = 2, StudentId = school.Students[0].Id });

            Assert.Equal(("优秀", "1", "95"), (history.Rating, history.MonthRanking, history.Score));
            Assert.Null(untested.MonthRanking);
        }

        [Fact]
        public async Task TrainAnalysisHistoryDetail_AnalysesOneRow()
        {
            var (school, _, train) = await Session();

            // The second row of the session belongs to the girl, so its analysis is expected to
            // show her 50 and rank 2 in the class.
            var analysis = await Post<TrainAnalusisVo>("TrainAnalysisHistoryDetail", new HistoryDetailRequestDto { OrgId = school.OrgId, TrainStudentId = train.StudentList[1].Id });

            // Sex 2 is returned as the label 女 and numbers come back as strings.
            Assert.Equal(("女生", "女", "50", "及格", "2"), (analysis.Data.StudentName, analysis.Data.Sex, analysis.Data.Achievement, analysis.Data.Rating, analysis.Data.ClassRanking));
            Assert.Equal(("女生", "2"), (analysis.SonData.StudentName, analysis.SonData.ClassRanking));
        }

        [Fact]
        public async Task HistoryPersonGet_GivesTheBestResultAndItsPlace()
        {
            var (school, projectId, _) = await Session();
            // The girl's best, 100, is from last month; this month she has 50.
            var lastMonth = ApiFixture.Row(school, 1, 100);
            // The first of last month keeps this row outside the current month, so it counts only
            // toward the all-time figures.
            lastMonth.CreateTime = $"{DateTime.UtcNow.AddMonths(-1):yyyy-MM}-01 08:00:00";
            await _api.Upload(school, projectId, 1, lastMonth);

            var person = await Post<TrainHistoryPersonVo>("HistoryPersonGet", new HistoryPersonGetDto { OrgId = school.OrgId, ProjectKind = projectId, ModelType = 1, StudentId = school.Students[0].Id });
            var girl = await Post<TrainHistoryPersonVo>("HistoryPersonGet", new HistoryPersonGetDto { OrgId = school.OrgId, ProjectKind = projectId, ModelType = 1, StudentId = school.Students[1].Id });

            Assert.Equal(("男生", "男", "120", "1", "1"), (person.StudentName, person.Sex, person.HistoryBestScore, person.HistoryRanking, person.MonthRanking));
            // Her all-time best of 100 is still below the boy's 120, so she is 2 both overall and
            // this month with 50.
            Assert.Equal(("100", "2", "50", "2"), (girl.HistoryBestScore, girl.HistoryRanking, girl.MonthBestScore, girl.MonthRanking));
        }

        [Fact]
        public async Task HistoryPersonListGet_RanksTheGradeAndCountsPassesFrom60()
        {
            var school = _api.NewSchool(("甲", 1, null), ("乙", 2, null), ("丙", 1, null));
            var projectId = ApiFixture.NextId();
            _api.NewProject(school, projectId, "OneMinuteRopeSkipping", 5);
            var failed = ApiFixture.Row(school, 2, 5000);
            // 5000 is past the upper band's 1000, so no standard matches and the row's own Score
            // of 30 is expected to be kept.
            failed.Score = 30;
            await _api.Upload(school, projectId, 1, ApiFixture.Row(school, 0, 70), ApiFixture.Row(school, 1, 50), failed);

            // Sex "0" is expected to cover both sexes, as the counts of 3 students show.
            var table = await Post<TableDataPersonAnalysisVo>("HistoryPersonListGet", new HistoryPersonListDto { OrgId = school.OrgId, ProjectKind = projectId, ModelType = 1, GradeId = school.Grade.Id, Sex = "0" });

            // All three took part, and only the two rows scoring 60 count as passes, so the 30
            // does not.
            Assert.Equal((3, 3, 2), (table.AllCount, table.JoinCount, table.PassCount));
            // Ranks follow the achievement, highest first: 5000, 70, 50, whatever the score.
            Assert.Equal(new[] { ("丙", 5000, 30.0, 1), ("甲", 70, 60.0, 2), ("乙", 50, 60.0, 3) }, table.HistoryList.Select(h => (h.StudentName, h.Achievement, h.Score, h.Rank)));
        }

        [Fact]
        public async Task ScoreRanking_ListsTheTrendBestFirst()
        {
            var (school, projectId, _) = await Session();
            var lastDay = ApiFixture.Row(school, 1, 80);
            // The last day of this month at 10:00 keeps the row inside the current month and later
            // than the session's rows on the first.
            lastDay.CreateTime = $"{new DateTime(DateTime.UtcNow.Year, DateTime.UtcNow.Month, 1).AddMonths(1).AddDays(-1):yyyy-MM-dd} 10:00:00";
            await _api.Upload(school, projectId, 1, lastDay);

            var trend = await Post<ScoreRankingVo>("ScoreRanking", new ScoreRankingDto { OrgId = school.OrgId, ProjectKind = projectId, ModelType = 1, GradeId = school.Grade.Id, Times = "2", Sex = "0" });

            Assert.Equal("2", trend.Times);
            // Results are listed per row, not per student, so the girl appears twice, best first:
            // 120, 80, 50.
            Assert.Equal(new[] { ("男生", "120"), ("女生", "80"), ("女生", "50") }, trend.Lists.Select(l => (l.Name, l.Achievement)));
        }

        [Fact]
        public async Task RankingTableAndTrend_SortMode7AscendingAndFilterBySex()
        {
            var school = _api.NewSchool(("慢", 1, null), ("快", 1, null), ("女", 2, null));
            var projectId = ApiFixture.NextId();
            _api.NewProject(school, projectId, "MeterRun_50", 3);
            // In mode 7 a lower value is better, so 8045 should rank ahead of 9000; the girl's
            // 7000 is dropped by the Sex "1" filter below.
            await _api.Upload(school, projectId, 7, 9000, 8045, 7000);

            var table = await Post<TableDataPersonAnalysisVo>("HistoryPersonListGet", new HistoryPersonListDto { OrgId = school.OrgId, ProjectKind = projectId, ModelType = 7, GradeId = school.Grade.Id, Sex = "1" });
            var trend = await Post<ScoreRankingVo>("ScoreRanking", new ScoreRankingDto { OrgId = school.OrgId, ProjectKind = projectId, ModelType = 7, GradeId = school.Grade.Id, Times = "0", Sex = "1" });

            Assert.Equal(new[] { "快", "慢" }, table.HistoryList.Select(h => h.StudentName));
            // The trend shows mode-7 values divided by 1000 with three decimals, so 9000 becomes
            // "9.000".
            Assert.Equal(new[] { ("快", "8.045"), ("慢", "9.000") }, trend.Lists.Select(l => (l.Name, l.Achievement)));
        }

        [Fact]
        public async Task GetGradeListByOrg_ListsTheSchoolsGrades()
        {
            var school = _api.NewSchool();
            // The association row is what ties the grade to the school code for this listing.
            _api.Seed(new S_SchoolAssocGrade { SchoolCode = school.Code, GradeId = school.Grade.Id });

            var grades = await Get<List<GradeVo>>($"GetGradeListByOrg?orgId={school.OrgId}");

            var grade = Assert.Single(grades);
            Assert.Equal((school.Grade.Id, "一年级"), (grade.GradeId, grade.GradeName));
        }

        [Fact]
        public async Task AddWeBankUserFace_UploadsThePhotoAndStoresItsAddress()
        {
            var school = _api.NewSchool(("张三", 1, null));
            var student = school.Students[0];
            // The bytes are only a sample payload; the check below compares them byte for byte
            // after the upload.
            var picture = new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3 };

            // An empty picture string is expected to be refused with false, leaving the photo
            // unchanged.
            var empty = await Post<bool>("AddWeBankUserFace", new AddWeBankUserFaceDto { UserId = student.Id, PicUrlA = "" });
            var saved = await Post<bool>("AddWeBankUserFace", new AddWeBankUserFaceDto { UserId = student.Id, PicUrlA = Convert.ToBase64String(picture) });

            Assert.False(empty);
            Assert.True(saved);
            // The object key is built from the school code, grade id, class id and student number,
            // with a .jpg ending.
            var key = $"Upload/{school.Code}/Photo/Student/{school.Grade.Id}/{school.Class.Id}/{student.StudentNo}.jpg";
            Assert.Equal($"https://alnelio.oss-cn-hangzhou.aliyuncs.com/{key}", _api.Db(c => c.Student.Single(s => s.Id == student.Id).Photo));
            // OssClient.PutObject writes each object under the temp folder at oss/{bucket}/{key},
            // so the uploaded bytes can be read back from there.
            Assert.Equal(picture, File.ReadAllBytes(Path.Combine(Path.GetTempPath(), "oss", "alnelio", key)));
        }
    }
}
