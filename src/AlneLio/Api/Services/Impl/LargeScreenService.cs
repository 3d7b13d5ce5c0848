/*
 * Gathers the data for a school's sports-test large screen: the test project list, the summary
 * figures (boys and girls, per-item excellence rate and top ten, the five best classes, records
 * this week against last week), and the latest live results. Each method reads its lists through
 * ICacheService and falls back to SmartSportsContext on a miss, keyed by orgId or by the school
 * code. ItemRealTimeResult only reads the StudentList_ and TestingProject_ keys that the other two
 * methods write, so its photos depend on ItemResultLargeScreenData having run first.
 */
using AlneLio.Api.Context;
using AlneLio.Api.Services.Interface;
using AlneLio.Api.SmartSportsEntitys;
using AlneLio.Api.Utilities;
using AlneLio.Commons.Dto.LargeScreen;
using AlneLio.Commons.Enum;
using AutoMapper;
using Microsoft.EntityFrameworkCore;

namespace AlneLio.Api.Services.Impl
{
    public class LargeScreenService : ILargeScreenService
    {
        /// <summary>
        /// Database context behind every cache-miss query and behind the uncached live-result
        /// query.
        /// </summary>
        public SmartSportsContext _sportsContext;
        private readonly IMapper _mapper;
        /// <summary>
        /// Holds values under the keys School_{orgId}, TestingProject_{orgId}, StudentList_{code},
        /// SportsTestData_{code} and ClassList_{code}.
        /// </summary>
        private readonly ICacheService _caching;

        public LargeScreenService(SmartSportsContext sportsContext, IMapper mapper, ICacheService caching)
        {
            _sportsContext = sportsContext;
            _mapper = mapper;
            _caching = caching;
        }

        /// <summary>
        /// An empty cached list counts as a miss, so a school with no projects queries the database
        /// on every call and re-caches the empty list.
        /// </summary>
        public async Task<List<SportsProjectListDto>> SportsProjectList(int orgId)
        {
            // Same key that ItemRealTimeResult builds as testSourceProjectKey.
            string key = $"TestingProject_{orgId}";
            var list = _caching.Get<List<SportsProjectListDto>>(key);
            // The list read from the database is cached for an hour, like the school's other lists,
            // and ItemRealTimeResult reads it from there.
            if (list == null || !list.Any())
            {
                list = await _sportsContext.XW_TestingProject.Where(x => x.OrgId == orgId).Select(x => new SportsProjectListDto
                {
                    ProjectId = x.ProjectId,
                    ProjectName = x.ProjectName,
                    CategoryValue = x.CategoryValue,
                    CategoryEnum = x.CategoryEnum,
                    Unit = Tool.GetUnit((SportsTestItemType)x.CategoryValue),
                }).ToListAsync();
                _caching.AddObject(key, list, 60 * 60, false);
            }
            return list;
        }

        /// <summary>
        /// 获取学校体测大屏综合信息
        /// </summary>
        /// <param name="orgId"></param>
        /// <returns></returns>
        public async Task<LargeScreenDto> ItemResultLargeScreenData(int orgId)
        {
            LargeScreenDto res = new LargeScreenDto();
            string schoolKey = $"School_{orgId}";
            // The school code is looked up once and then cached with an expiry of -1, unlike the
            // lists, which get 3600 or 60.
            string schoolCode = _caching.Get(schoolKey);
            if (string.IsNullOrWhiteSpace(schoolCode))
            {
                // FirstAsync throws when no school has this id, so an unknown orgId fails here;
                // ItemRealTimeResult uses FirstOrDefaultAsync instead.
                schoolCode = await _sportsContext.School.Where(x => x.Id == orgId).Select(x => x.SchoolCode).FirstAsync();
                _caching.Add(schoolKey, schoolCode, -1, false);
            }
            string sportsTestDataKey = $"SportsTestData_{schoolCode}";
            // This is the key ItemRealTimeResult reads its photos from; it only exists after this
            // method has run.
            string studentListKey = $"StudentList_{schoolCode}";
            var studentList = _caching.Get<List<StudentListDto>>(studentListKey);
            if (studentList == null || studentList.Count == 0)
            {
                studentList = await _sportsContext.Student.Where(x => x.SchoolCode == schoolCode).Select(x => new StudentListDto 
                { 
                    StudentNo = x.StudentNo, 
                    Sex = x.Sex, 
                    Photo = x.Photo ?? "" 
                }).ToListAsync();
                _caching.AddObject(studentListKey, studentList, 60 * 60, false);
            }
            // Sex 2 counts as female and 1 as male; any other value is in neither count.
            res.BasicInfo.FemaleCount = studentList.Count(x => x.Sex == 2);
            res.BasicInfo.MaleCount = studentList.Count(x => x.Sex == 1);

            var sportsTestData = _caching.Get<List<SportsTestDataDto>>(sportsTestDataKey);
            if (sportsTestData == null || sportsTestData.Count == 0)
            {
                // Only records whose DataSource is PadInput are loaded, here and in
                // ItemRealTimeResult.
                sportsTestData = await _sportsContext.SportsTestValue.Where(x => x.SchoolCode == schoolCode && x.DataSource == VOL.Entity.Enum.DataSource.PadInput).Select(x => new SportsTestDataDto
                {
                    SchoolCode = x.SchoolCode,
                    CategoryValue = x.CategoryValue,
                    ClassId = x.ClassId,
                    ClassName = x.ClassName,
                    GradeId = x.GradeId,
                    GradeName = x.GradeName,
                    TeacherId = x.TeacherId,
                    StudentNo = x.StudentNo,
                    StudentName = x.StudentName,
                    Sex = x.Sex,
                    ScoreTime = x.ScoreTime,
                    Height = x.Height,
                    Weight = x.Weight,
                    Value = x.Value,
                    Score = x.Score,
                    Rank = x.Rank,
                }).ToListAsync();
                // Test records are cached for 60, while the student, project and class lists get
                // 60 * 60, so scores refresh much sooner than the lists.
                _caching.AddObject(sportsTestDataKey, sportsTestData, 60, false);
            }

            // Keeps each student's single highest-scoring record per item.
            var datalist = sportsTestData
                           .GroupBy(x => new { x.StudentNo, x.CategoryValue })
                           .Select(g => g.OrderByDescending(x => x.Score).First())
                           .ToList();

            // Each item is built from datalist, so a student who tested an item several times
            // counts once, with the best record, both in the rate and in the top ten.
            var itemData = datalist
            .GroupBy(x => x.CategoryValue)
            .Select(g => new ItemDataDto
            {
                CategoryValue = g.Key,
                ExcellentRate = ExcellentRateOf(g),
               
                MaleRankList = g.Where(x => x.Sex == 1).OrderByDescending(x => x.Value).Take(10).Select((x, index) => new StudentScoreRankingDto
                {
                    Rank = index + 1,
                    StudentNo = x.StudentNo,
                    StudentName = x.StudentName,
                    Value = x.CategoryValue == (int)SportsTestItemType.BMI ? $"{x.Height}cm/{x.Weight}kg" : $"{x.Value}{Tool.GetUnit((SportsTestItemType)x.CategoryValue)}"
                }).ToList(),

                FemaleRankList = g.Where(x => x.Sex == 2).OrderByDescending(x => x.Value).Take(10).Select((x, index) => new StudentScoreRankingDto
                {
                    Rank = index + 1,
                    StudentNo = x.StudentNo,
                    StudentName = x.StudentName,
                    Value = x.CategoryValue == (int)SportsTestItemType.BMI ? $"{x.Height}cm/{x.Weight}kg" : $"{x.Value}{Tool.GetUnit((SportsTestItemType)x.CategoryValue)}"
                }).ToList()
            }).ToList();
            res.ItemDatalist = itemData;
            //班级体测成绩优秀率排行榜
            string classListKey = $"ClassList_{schoolCode}";
            // Class rows are matched by Id against each record's ClassId to build the
            // "GradeName-ClassName" label.
            var classList = _caching.Get<List<S_Class>>(classListKey);
            if (classList == null || classList.Count == 0)
            {
                classList = await _sportsContext.Class.Where(x => x.SchoolCode == schoolCode).ToListAsync();
                _caching.AddObject(classListKey, classList, 60 * 60, false);
            }
            // Ranks classes by excellence rate, over each student's best record per item as the
            // item rates are, and keeps the top five; Count is the class's number of test records.
            // A class id missing from the class list shows an empty name.
            res.ClassSportsRankList = sportsTestData
            .GroupBy(x => new { x.ClassId })
            .Select(g => new ClassSportsRankingDto
            {
                ClassId = g.Key.ClassId,
                ClassName = classList.Where(c => c.Id == g.Key.ClassId).Select(x => x.GradeName + "-" + x.ClassName).FirstOrDefault() ?? "",
                Count = g.Count(),
                ExcellentRate = ExcellentRateOf(datalist.Where(x => x.ClassId == g.Key.ClassId))
            }).OrderByDescending(x => x.ExcellentRate).Take(5).Select((x, index) =>
            {
                // Rank is set only after sorting and Take(5), so it runs 1 to 5 at most. Classes
                // with equal rates keep their grouping order, which follows the first record of
                // each class in sportsTestData.
                x.Rank = index + 1;
                return x;
            }).ToList();

            // 获取本周的开始和结束日期  
            DateTime today = DateTime.Today;
            // DayOfWeek counts Sunday as 0, so the days since Monday are (DayOfWeek + 6) % 7 and
            // the week starts on the Monday on or before today, Sundays included.
            DateTime startOfThisWeek = today.AddDays(-(((int)today.DayOfWeek + 6) % 7)); // 从星期一开始  
            // Example: on Sunday DayOfWeek is 0, so (0 + 6) % 7 = 6 and the week starts six days
            // earlier; on Monday it is (1 + 6) % 7 = 0, today itself.
            DateTime startOfNextWeek = startOfThisWeek.AddDays(7);
            DateTime startOfLastWeek = startOfThisWeek.AddDays(-7);
            // Both windows are half-open, from start up to but not including the end, so a record
            // at midnight Monday counts only in the week it opens.
            int weekCount = sportsTestData.Count(x => x.ScoreTime >= startOfThisWeek && x.ScoreTime < startOfNextWeek);
            int lastWeekCount = sportsTestData.Count(x => x.ScoreTime >= startOfLastWeek && x.ScoreTime < startOfThisWeek);
            res.BasicInfo.WeekTrainingCount = weekCount;
            // Increase is a plain difference and goes negative when this week has fewer records
            // than last week.
            res.BasicInfo.Increase = weekCount - lastWeekCount;

            return res;
        }

        /// <summary>
        /// Share of the records scoring over 80, in whole percent rounded half away from zero; 0 for
        /// no records.
        /// </summary>
        private static int ExcellentRateOf(IEnumerable<SportsTestDataDto> records)
        {
            // Example: 3 of 8 records above 80 gives 37.5, rounded to 38; a score of exactly 80
            // does not count. Math.Max turns an empty set into 0 rather than dividing by zero.
            return (int)Math.Round(records.Count(x => x.Score > 80) * 100.0 / Math.Max(records.Count(), 1), MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// 获取项目实时成绩
        /// 禁止直接缓存到Redis中,数据量过大
        /// </summary>
        /// <param name="orgId"></param>
        /// <param name="lastTime"></param>
        /// <returns></returns>
        public async Task<List<ItemRealTimeResultDto>> ItemRealTimeResult(int orgId, DateTime? lastTime = null)
        {
            string schoolKey = $"School_{orgId}";
            string testSourceProjectKey = $"TestingProject_{orgId}";
            // The school code falls back to the database when ItemResultLargeScreenData has not
            // cached it. The student photos and project names are only read from the keys written
            // by ItemResultLargeScreenData and SportsProjectList, so before those run they come
            // back empty.
            string schoolCode = _caching.Get(schoolKey);
            // ??= replaces only a null, and unlike ItemResultLargeScreenData this path does not
            // write the code back to the cache.
            schoolCode ??= await _sportsContext.School.Where(x => x.Id == orgId).Select(x => x.SchoolCode).FirstOrDefaultAsync();

            string studentListKey = $"StudentList_{schoolCode}";
            // A missing cache entry becomes an empty list, so every photo falls back to an empty
            // string.
            var studentList = _caching.Get<List<StudentListDto>>(studentListKey) ?? new List<StudentListDto>();
            var sportsProjectList = _caching.Get<List<SportsProjectListDto>>(testSourceProjectKey) ?? new List<SportsProjectListDto>();
            Dictionary<int, string> sportsProjectDict = sportsProjectList.ToDictionary(t => t.CategoryValue, t => t.ProjectName);
            // Records with no student number are dropped before ToDictionary, which throws if any
            // student number repeats.
            Dictionary<string, string> studentPhotoDict = studentList.Where(s => !string.IsNullOrEmpty(s.StudentNo)).ToDictionary(s => s.StudentNo, s => s.Photo ?? string.Empty);
           
            // With lastTime given, only records strictly later than it are returned. The 50 newest
            // are taken first, so older records past that limit are not returned.
            var data = await _sportsContext.SportsTestValue
              .Where(s => s.SchoolCode == schoolCode && s.DataSource == VOL.Entity.Enum.DataSource.PadInput && (!lastTime.HasValue || s.ScoreTime > lastTime.Value))
              .OrderByDescending(s => s.ScoreTime)
              .Select(s => new
              {
                  s.StudentNo,
                  s.StudentName,
                  s.GradeName,
                  s.ClassName,
                  s.CategoryValue,
                  s.Value,
                  s.Weight,
                  s.Height,
                  s.Score,
                  s.Rank,
                  s.ScoreTime,
              })
              .Take(50) // 只取最前面的50条
              .ToListAsync();
            // Reverses the newest-first page so the result runs from oldest to newest.
            var datalist = data.OrderBy(x => x.ScoreTime).ToList();

            return datalist.Select(x => new ItemRealTimeResultDto
            {
                StudentNo = x.StudentNo,
                StudentName = x.StudentName,
                Photo = studentPhotoDict.TryGetValue(x.StudentNo, out string? photo) ? photo : string.Empty,
                GradeAndClassName = x.GradeName + "-" + x.ClassName,
                CategoryValue = x.CategoryValue,
                Value = x.CategoryValue == (int)SportsTestItemType.BMI ? $"{x.Height}cm/{x.Weight}kg" : $"{x.Value}{Tool.GetUnit((SportsTestItemType)x.CategoryValue)}",
                Score = x.Score,
                Rank = string.IsNullOrEmpty(x.Rank) ? "不及格" : x.Rank,
                ScoreTime = x.ScoreTime.ToString("yyyy-MM-dd HH:mm:ss"),
            }).ToList();
        }
    }
}
