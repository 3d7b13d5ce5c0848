/*
 * Boots the API over its real startup, with connection strings pointed at a separate MySQL test
 * database and Redis database 1, and gives tests helpers to seed entities, build a school with one
 * grade, class and set of students, attach a two-band scored project, and post training sessions
 * through AddTrain. The constructor flushes Redis, creates the HTTP client (which builds the host
 * and applies ConfigureWebHost), then drops and recreates the schema. Every test class in the
 * "api" collection shares one instance, so data from all tests builds up in one database, and the
 * helpers hand out unique codes and ids to keep each test's rows apart.
 */
using System.Net.Http.Json;
using AlneLio.Api;
using AlneLio.Api.Context;
using AlneLio.Api.SmartSportsEntitys;
using AlneLio.Commons.Dto.Open;
using CSRedis;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace AlneLio.Api.Tests
{
    /// <summary>
    /// The program over its real Startup, on a test database of its own (dropped once at the start
    /// of the run) and Redis database 1 (flushed then).
    /// </summary>
    public class ApiFixture : WebApplicationFactory<Program>
    {
        private const string Database = "Server=localhost;Port=3306;Database=alnelio_test;User=alnelio;Password=alnelio";
        private const string Redis = "127.0.0.1:6379,defaultDatabase=1";
        private static int _next;

        public ApiFixture()
        {
            // Because xUnit builds one collection fixture, this flush and the schema reset below
            // happen once per run, not once per test.
            new CSRedisClient(Redis).NodesServerManager.FlushDb();
            Http = CreateClient();
            // The non-short-circuit | makes EnsureCreated run even when EnsureDeleted returns
            // false because there was no database to drop; the bool result exists only to fit
            // Db<T>.
            Db(context => context.Database.EnsureDeleted() | context.Database.EnsureCreated());
        }

        public HttpClient Http { get; }

        protected override void ConfigureWebHost(IWebHostBuilder builder)
        {
            // In-memory values are added after the app's own configuration sources, so these two
            // connection strings override any set in its settings files.
            builder.ConfigureAppConfiguration((_, config) => config.AddInMemoryCollection(new Dictionary<string, string>
            {
                ["ConnectionStrings:SmartSports"] = Database,
                ["ConnectionStrings:Redis"] = Redis,
            }));
        }

        /// <summary>
        /// Interlocked keeps ids unique if tests call this at the same time; the first id is 0 + 1
        /// + 1000 = 1001, well above literal ids such as 4 and 21 that tests use directly.
        /// </summary>
        public static int NextId() => Interlocked.Increment(ref _next) + 1000;

        public T Db<T>(Func<SmartSportsContext, T> query)
        {
            // A new scope per call gives each query its own context, so tracked entities never
            // carry over from one call to the next.
            using var scope = Services.CreateScope();
            return query(scope.ServiceProvider.GetRequiredService<SmartSportsContext>());
        }

        public void Seed(params object[] entities) => Db(context =>
        {
            context.AddRange(entities);
            // SaveChanges writes the generated keys back into the passed objects, which NewSchool
            // relies on to read grade.Id and @class.Id right after seeding.
            return context.SaveChanges();
        });

        /// <summary>
        /// A school with one grade, one class and the given students (a photo where one is given).
        /// </summary>
        public TestSchool NewSchool(params (string Name, int Sex, string Photo)[] students)
        {
            // Twelve hex characters of a new Guid give each school a unique code, so tests can
            // filter shared tables by it; student numbers reuse it as a prefix.
            var code = "T" + Guid.NewGuid().ToString("N")[..12];
            var school = new S_School { SchoolCode = code };
            var grade = new S_Grade { GradeName = "一年级", Year = "2026", Semester = 1 };
            Seed(school, grade);
            var @class = new S_Class { SchoolCode = code, GradeId = grade.Id, GradeName = grade.GradeName, ClassName = "1班" };
            // The class is seeded in a second call because it needs the grade's generated Id,
            // which exists only after the first save.
            Seed(@class);
            var rows = students.Select((s, i) => new S_Student
            {
                SchoolCode = code, ClassId = @class.Id, ClassName = @class.ClassName, StudentNo = $"{code}-{i}",
                StudentName = s.Name, Sex = s.Sex, Photo = s.Photo
            }).ToList();
            Seed(rows.ToArray());
            // The school's generated Id serves as the OrgId that every endpoint call and project
            // row uses.
            return new TestSchool(school.Id, code, grade, @class, rows);
        }

        /// <summary>
        /// A test project of the school, with a standard of two bands for its grade and both sexes:
        /// [0, 100) scores 60 (及格) and [100, 1000) scores 95 (优秀).
        /// </summary>
        public void NewProject(TestSchool school, int projectId, string category, int categoryValue)
        {
            Seed(new XW_TestingProject { OrgId = school.OrgId, ProjectId = projectId, ProjectName = category, CategoryEnum = category, CategoryValue = categoryValue, IsOpen = true, IsShow = true });
            foreach (var sex in new[] { 1, 2 })
            {
                // The tests expect MinValue to be inclusive and MaxValue exclusive, so an
                // achievement of 100 scores 95, 99 scores 60, and 1000 or more matches neither
                // band.
                Seed(new N_HealthStandards { CategoryEnum = category, GradeId = school.Grade.Id, Sex = sex, MinValue = 0, MaxValue = 100, Score = 60, Rank = "及格" },
                    new N_HealthStandards { CategoryEnum = category, GradeId = school.Grade.Id, Sex = sex, MinValue = 100, MaxValue = 1000, Score = 95, Rank = "优秀" });
            }
        }

        /// <summary>
        /// A device's row for the i-th student of the school, created on the first of this month.
        /// </summary>
        public static AddTrainStudentDto Row(TestSchool school, int i, int? achievement, int? achievement2 = null, int? original = null) => new AddTrainStudentDto
        {
            StudentId = school.Students[i].Id, StudentNo = school.Students[i].StudentNo, StudentName = school.Students[i].StudentName,
            Sex = school.Students[i].Sex, GradeId = school.Grade.Id, GradeName = school.Grade.GradeName, ClassId = school.Class.Id,
            ClassName = school.Class.ClassName, Achievement = achievement, Achievement2 = achievement2 ?? achievement,
            OriginalAchievement = original, Score = 0, CreateTime = $"{DateTime.UtcNow:yyyy-MM}-01 08:00:00"
        };

        /// <summary>
        /// Uploads one session through AddTrain, one row per achievement, in the students' order.
        /// </summary>
        public Task<TrainDto> Upload(TestSchool school, int projectId, int modelType, params int?[] achievements) =>
            Upload(school, projectId, modelType, achievements.Select((a, i) => Row(school, i, a)).ToArray());

        public async Task<TrainDto> Upload(TestSchool school, int projectId, int modelType, params AddTrainStudentDto[] rows)
        {
            // ProjectKind is set to the project id, which is how the ranking endpoints are later
            // queried; TrainCount follows the number of rows passed.
            var dto = new AddTrainDto
            {
                OrgId = school.OrgId, ProjectId = projectId, ProjectKind = projectId, ModelType = modelType, ClassName = school.Class.ClassName,
                TrainCount = rows.Length, StartTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), StudentList = rows.ToList()
            };
            var response = await Http.PostAsJsonAsync("/api/DalbeNor/AddTrain", dto);
            // A non-success status throws here, before the body is read, so a failing AddTrain
            // shows up as an exception in the calling test.
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<TrainDto>();
        }
    }

    /// <summary>
    /// Students keep the order they were passed in, which Row and Upload use as the index for each
    /// achievement.
    /// </summary>
    public record TestSchool(int OrgId, string Code, S_Grade Grade, S_Class Class, List<S_Student> Students);

    /// <summary>
    /// Tests marked [Collection("api")] share the single ApiFixture and xUnit runs them one after
    /// another rather than in parallel.
    /// </summary>
    [CollectionDefinition("api")]
    public class ApiCollection : ICollectionFixture<ApiFixture>
    {
    }
}
