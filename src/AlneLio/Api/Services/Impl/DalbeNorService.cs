/*
 * Serves a sports-testing API over one SmartSportsContext and one AutoMapper instance. It reads
 * devices, project modes, testing projects, students, class rosters and student face photos.
 * Several of these queries first turn the organisation id into a school code through the School
 * table. It builds score rules from the HealthStandards rows. AddTrain scores a submitted session,
 * stages it together with its SportsTestValue rows and saves them in one call. The ranking and
 * history methods load XW_TrainStudents rows into memory and filter them there, parsing each
 * CreateTime string against windows built from the current UTC date.
 */
using AutoMapper;
using CSRedis;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using VOL.Entity.DomainModels.DalbeNor;
using AlneLio.Api.Context;
using AlneLio.Api.Services.Interface;
using AlneLio.Api.SmartSportsEntitys;
using AlneLio.Api.Utilities;
using AlneLio.Commons.Dto.Common;
using AlneLio.Commons.Dto.Open;
using AlneLio.Commons.Utils;

namespace AlneLio.Api.Services.Impl
{
    /// <summary>
    /// Implements IDalbeNorService. Every method uses the context and mapper passed to the
    /// constructor, so all calls on one instance share one change tracker.
    /// </summary>
    public class DalbeNorService : IDalbeNorService
    {
        /// <summary>
        /// Shared EF Core context. AddTrain adds entities to it and saves once; AddWeBankUserFace
        /// updates a tracked student and saves it.
        /// </summary>
        public SmartSportsContext _sportsContext;

        /// <summary>
        /// Maps between entities and DTOs; AddTrain uses it both to build the session entity and to
        /// shape the result.
        /// </summary>
        private readonly IMapper _mapper;

        public DalbeNorService(SmartSportsContext sportsContext, IMapper mapper)
        {
            _sportsContext = sportsContext;
            _mapper = mapper;
        }
        /// <summary>
        /// 设备信息
        /// </summary>
        /// <param name="deviceSerial"></param>
        /// <returns></returns>
        public async Task<DeviceInfoDto> DeviceInfo(string deviceSerial)
        {
            // FirstOrDefaultAsync yields null when no device has this serial, and that null is
            // what gets mapped.
            var device = await _sportsContext.XW_Device.FirstOrDefaultAsync(x => x.DeviceSerial == deviceSerial);
            return _mapper.Map<DeviceInfoDto>(device);
        }

        public async Task<List<ProjectModeDto>> SportsModelTypeList()
        {
            // Reads every project mode with no filter, projected to id, kind and name.
            return await _sportsContext.XW_ProjectMode.Select(x => new ProjectModeDto
            {
                Id = x.Id,
                ProjectKind = x.ProjectKind,
                Name = x.Name
            }).ToListAsync();
        }

        public async Task<List<TestingProjectDto>> OrgSportsProjectList(int orgId)
        {
            // The query has no Where clause, so it returns every testing project row whatever
            // orgId is passed.
            return await _sportsContext.XW_TestingProject.Select(x => new TestingProjectDto
            {
                ProjectId = x.ProjectId,
                IsOpen = x.IsOpen,
                IsShow = x.IsShow,
                ProjectName = x.ProjectName,
            }).ToListAsync();
        }

        public async Task<List<StudentInfoDto>> MinimumOfStudentInfoList(int orgId)
        {
            // FirstAsync throws InvalidOperationException when no school has this id, so an
            // unknown orgId fails instead of returning an empty list.
            var schoolCode = await _sportsContext.School.Where(x => x.Id == orgId).Select(x => x.SchoolCode).FirstAsync();
            // Inner joins to Class and Grade leave out any student whose class or grade row is
            // missing.
            return await (from s in _sportsContext.Student
                           join c in _sportsContext.Class on s.ClassId equals c.Id
                           join g in _sportsContext.Grade on c.GradeId equals g.Id
                           where s.SchoolCode == schoolCode
                           select new StudentInfoDto() {
                               // The class name comes from the student row, while the grade id and
                               // grade name come from the joined class.
                               Id = s.Id,
                               ClassId = s.ClassId,
                               ClassName = s.ClassName,
                               GradeId = c.GradeId,
                               GradeName = c.GradeName,
                               StudentName = s.StudentName,
                               StudentNo = s.StudentNo,
                               Photo = s.Photo,
                               Year = Convert.ToInt32(g.Year),
                               Semester = g.Semester,
                           }).ToListAsync();
        }

        public async Task<List<SportsRosterDto>> SportsRosterList(int orgId,int userId = 0)
        {
            // As in the other org lookups, FirstAsync throws when the organisation id matches no
            // school.
            var schoolCode = await _sportsContext.School.Where(x => x.Id == orgId).Select(x => x.SchoolCode).FirstAsync();
            // Builds one roster per class of the school. Status and Type are fixed at 1, and
            // RuleGradeId simply repeats the class's GradeId.
            var rosterList = await (from c in _sportsContext.Class
                           join g in _sportsContext.Grade
                           on c.GradeId equals g.Id
                           where c.SchoolCode == schoolCode
                           select new SportsRosterDto
                           {
                               Id = c.Id,
                               OrgId = orgId,
                               Name = c.ClassName,
                               Status = 1,
                               Type = 1,
                               GradeId = c.GradeId,
                               RuleGradeId = c.GradeId,
                               GradeName = g.GradeName,
                           }).ToListAsync();
            // Fills each roster after the class query completes, issuing one synchronous student
            // query per class. A school with N classes therefore makes N extra round trips.
            foreach (SportsRosterDto item in rosterList)
            {
                // Students are matched only by ClassId, so a class with no students still gets a
                // group, but its student list is empty.
                List<S_Student> students = _sportsContext.Student.Where(x => x.ClassId== item.Id).ToList();
                List < SportsRosterStudentDto > rosterStudentList = new List<SportsRosterStudentDto> ();
               foreach (S_Student stu in students)
                {
                    // Each student entry repeats its class data. UserId and GroupOrder both take
                    // the student id, and RosterId is fixed at 1.
                    rosterStudentList.Add(new SportsRosterStudentDto
                    {
                        Id = stu.Id,
                        GroupName = item.Name,
                        ClassId = item.Id,
                        ClassName = item.Name,
                        GradeId= item.GradeId,
                        GradeName= item.GradeName,
                        OrgId= orgId,
                        Sex = stu.Sex,
                        UserName = stu.StudentName,
                        StudentNo = stu.StudentNo,
                        UserId = stu.Id,
                        GroupOrder = stu.Id,
                        RosterId = 1,
                    });
                }
                // Each roster gets exactly one group, named after the class and holding all of
                // that class's students. This relies on RosterGroupList already being an instance
                // when the DTO is created.
                item.RosterGroupList.Add(new SportsRosterGroupDto
                {
                    GroupName = item.Name,
                    RosterStudentList=rosterStudentList
                });
            }
            return rosterList;
        }

        public async Task<FaceListOfDevicePageDto> FaceListOfDevicePage(FaceListOfDeviceDto dto)
        {
            // Resolves the school code first, so an unknown OrgId throws before any paging
            // happens.
            var schoolCode = await _sportsContext.School.Where(x => x.Id == dto.OrgId).Select(x => x.SchoolCode).FirstAsync();
            // The count uses the same filter as the page query: students of the school whose Photo
            // is not null, empty or whitespace. That keeps Total consistent with the rows being
            // paged.
            var total = await _sportsContext.Student.CountAsync(x => x.SchoolCode == schoolCode && !string.IsNullOrWhiteSpace(x.Photo));
            // PageNo is 1-based. For example, PageNo 3 with PageSize 20 skips 40 rows and takes
            // 20. FaceId and PersonId both carry the student number, and UserId carries the
            // student id.
            var list = await _sportsContext.Student.Where(x => x.SchoolCode == schoolCode && !string.IsNullOrWhiteSpace(x.Photo))
                .Select(s => new DeviceUserFaceVo()
                {
                    FaceId = s.StudentNo,
                    FaceType = 1,
                    FaceUrl = s.Photo,
                    PersonId = s.StudentNo,
                    UserId = s.Id
                }).Skip((dto.PageNo - 1) * dto.PageSize).Take(dto.PageSize).ToListAsync();
            // Pages is rounded up. For example, 45 faces with PageSize 20 gives ceil(2.25) = 3
            // pages.
            return new FaceListOfDevicePageDto()
            {
                Total = total,
                PageNum = dto.PageNo,
                PageSize = dto.PageSize,
                Pages = (int)Math.Ceiling((double)total / dto.PageSize),
                List = list
            };
        }

        /// <summary>
        /// Loads all standards, testing projects and project modes into memory and builds the rules
        /// there. orgId is only copied onto each result.
        /// </summary>
        public async Task<List<ScoreRuleDto>> ScoreRules(int orgId)
        {
            // All HealthStandards rows are loaded in full; they are grouped by category next.
            var scoreRules = await _sportsContext.HealthStandards.ToListAsync();
            var projects = await _sportsContext.XW_TestingProject.ToListAsync();
            var projectModels = await _sportsContext.XW_ProjectMode.ToListAsync();
            // Indexes the standards by CategoryEnum, so each category in a mode's list becomes a
            // dictionary lookup.
            var scoreRuleItemsByType = scoreRules.GroupBy(x => x.CategoryEnum).ToDictionary(g => g.Key, g => g.ToList());
            var list = new List<ScoreRuleDto>();

            // Produces one ScoreRuleDto per project mode and grade. A mode's rules therefore
            // appear once for each grade that has standards in its categories.
            foreach (var projectModel in projectModels)
            {
                // A mode is linked to its testing project by ProjectKind equal to ProjectId. Modes
                // without a matching project produce no rules.
                var project = projects.FirstOrDefault(x => x.ProjectId == projectModel.ProjectKind);
                if (project is null)
                {
                    continue;
                }
                // CategoryEnum holds a comma-separated category list, for example "A,B", which
                // pulls the standards of both categories. Entries are not trimmed, so each must
                // equal a dictionary key exactly. An unknown category adds nothing, because
                // GetValueOrDefault falls back to an empty list.
                var types = projectModel.CategoryEnum.Split(',');
                var scoreItemList = types.SelectMany(type => scoreRuleItemsByType.GetValueOrDefault(type, [])).ToList();

                //遍历年级
                var scoreItemListByGroup = scoreItemList.GroupBy(x => x.GradeId).ToList();
                // Each grade group becomes one rule. Its items are sorted by MinValue, highest
                // first, and Pluses and ScoreScopes are set to empty collections.
                foreach (var group in scoreItemListByGroup)
                {
                    //遍历单个的rule
                    var scoreRuleDto = new ScoreRuleDto()
                    {
                        GradeId = group.Key,
                        OrgId = orgId,
                        ProjectKind = project.ProjectId,
                        ProjectName = project.ProjectName,
                        ModelType = projectModel.Id,
                        RuleType = 1,
                        ProjectId = project.ProjectId,
                        Items = group.Select(item => new ScoreRuleItemDto()
                        {
                            Id = item.Id,
                            Sex = item.Sex,
                            Name = Util.GetRank(item.Score).ToString(),
                            Score = item.Score,
                            Max = item.MaxValue,
                            Min = item.MinValue
                        }).OrderByDescending(x => x.Min).ToList(),
                        Pluses = [],
                        ScoreScopes = []
                    };
                    // RuleType is fixed at 1, and ProjectKind and ProjectId both carry the testing
                    // project's ProjectId.
                    list.Add(scoreRuleDto);
                }
            }
            return list;
        }

        /// <summary>
        /// Scores each submitted student against the standards, copies OrgId onto them, and maps
        /// the DTO to a session entity. It then builds SportsTestValue rows from the same mutated
        /// DTO and saves everything in one SaveChangesAsync. Any exception is written to the
        /// console and the method returns null.
        /// </summary>
        public async Task<TrainDto> AddTrain(AddTrainDto dto)
        {
            // Both reference tables are loaded once here and shared with AddSportsTestValueEntity,
            // so all students are matched against the same snapshot.
            var testingProjects = await _sportsContext.XW_TestingProject.ToListAsync();
            var healthStandards = await _sportsContext.HealthStandards.ToListAsync();
            try
            {
                // This step must run before the mapping at the end. The mapped session and the
                // value rows both read the achievements, scores and ratings that it rewrites.
                dto.StudentList.ForEach(stu =>
                {
                    // The project lookup depends only on dto.ProjectId, so it finds the same
                    // project for every student. An unknown id leaves the category as an empty
                    // string.
                    var project = testingProjects.Where(x => x.ProjectId == dto.ProjectId).FirstOrDefault();
                    var categoryEnum = project?.CategoryEnum ?? "";
                    // For projects 4 and 11, both achievements are divided by 10 in place. The
                    // standard match below, and every later consumer of the DTO, therefore sees
                    // the scaled values.
                    if (dto.ProjectId == 4 || dto.ProjectId == 11)
                    {
                        stu.Achievement = stu.Achievement / 10;
                        stu.Achievement2 = stu.Achievement2 / 10;
                    }

                    // Project 21 is matched on Achievement2; every other project is matched on
                    // Achievement.
                    if (dto.ProjectId == 21)
                    {
                        // A standard matches on category, grade and sex, and on the half-open band
                        // MinValue <= value < MaxValue. With bands 60–70 and 70–80, a value of 70
                        // falls in the second. The first match in table order wins.
                        var hs = healthStandards.Where(x =>
                                x.CategoryEnum.Equals(categoryEnum) && x.GradeId == stu.GradeId &&
                                x.Sex == stu.Sex && stu.Achievement2 >= x.MinValue && stu.Achievement2 < x.MaxValue)
                            .FirstOrDefault();
                        // When no band matches, Score and Rating keep whatever values the client
                        // sent.
                        if (hs != null)
                        {
                            stu.Score = hs.Score;
                            stu.Rating = Util.GetRank(hs.Score);
                        }
                    }
                    else
                    {
                        // Same half-open matching as above, applied to Achievement.
                        var item = healthStandards.Where(x =>
                                x.CategoryEnum.Equals(categoryEnum) && x.GradeId == stu.GradeId &&
                                x.Sex == stu.Sex && stu.Achievement >= x.MinValue &&
                                stu.Achievement < x.MaxValue)
                            .FirstOrDefault();
                        if (item != null)
                        {
                            stu.Score = item.Score;
                            stu.Rating = Util.GetRank(item.Score);
                        }
                    }


                });

                // OrgId is copied onto every student before mapping, so the mapped session and its
                // student rows carry the organisation.
                dto.StudentList.ForEach(x =>
                {
                    x.OrgId = dto.OrgId;
                });
                // The session entity is built from the already scored DTO.
                var entity = _mapper.Map<XW_SportsTestData>(dto);

                // AddAsync only stages the entity; nothing is written until SaveChangesAsync
                // below.
                await _sportsContext.XW_SportsTestData.AddAsync(entity);
                // Receives the DTO after the scaling and scoring above, together with the same
                // standards and projects lists.
                var sportsTestValueEntities = await AddSportsTestValueEntity(dto, healthStandards, testingProjects);

                await _sportsContext.SportsTestValue.AddRangeAsync(sportsTestValueEntities);
                // One save writes the session and all value rows together, so a failure here
                // leaves neither stored.
                await _sportsContext.SaveChangesAsync();
                // Mapped after saving, so any key the database generates for the session is
                // already on the entity.
                var trainDto = _mapper.Map<TrainDto>(entity);
                Console.WriteLine("新增成功");
                return trainDto;
            }
            catch (Exception e)
            {
                // Any failure in the steps above, including a missing school code or a failed
                // save, ends here and leads to the null return.
                Console.WriteLine(e.Message + "/n" + e.InnerException);
            }

            return null;
        }
        /// <summary>
        /// Builds one N_SportsTestValue per student whose Achievement is not 0, converting the raw
        /// achievement into the stored value by project category. Nothing is saved here; the caller
        /// adds the rows and saves.
        /// </summary>
        private async Task<List<N_SportsTestValue>> AddSportsTestValueEntity(AddTrainDto dto, List<N_HealthStandards> healthStandards, List<XW_TestingProject> testingProjects)
        {
            List<N_SportsTestValue> sportsTestValueEntities = new List<N_SportsTestValue>();
            // FirstAsync throws when OrgId matches no school; that exception propagates to
            // AddTrain's catch block.
            var schoolCode= await _sportsContext.School.Where(x => x.Id == dto.OrgId).Select(x => x.SchoolCode).FirstAsync();
            // One timestamp is taken per call, so every row created from a submission shares the
            // same CreateDate.
            var createDate = DateTime.Now;
            foreach (var data in dto.StudentList)
            {
                // A null Achievement does not equal 0, so a student with no achievement still gets
                // a row, with a value of 0.
                if (data.Achievement != 0)
                {
                    var sportsTestValueEntity = new N_SportsTestValue();
                    var project = testingProjects.Where(x => x.ProjectId == dto.ProjectId).FirstOrDefault();
                    var categoryEnum = project?.CategoryEnum ?? "";
                    float value = 0;
                    // BMI rows keep Achievement2 / 10 as the value, Achievement / 10 as the height
                    // and OriginalAchievement / 100 as the weight. For example, 215, 1650 and 5230
                    // become 21.5, 165.0 and 52.3.
                    if (categoryEnum == "BMI")
                    {
                        value = (float)(data.Achievement2 ?? 0) / 10;
                        sportsTestValueEntity.Height = (float)(data.Achievement ?? 0) / 10;
                        sportsTestValueEntity.Weight = (float)(data.OriginalAchievement ?? 0) / 100;
                    }
                    else if (categoryEnum == "MeterRun_50")
                    {
                        // 50 m run results are divided by 1000, so 8250 becomes 8.25.
                        value = (float)(data.Achievement ?? 0) / 1000;
                    }
                    else
                    {
                        // Other categories store the achievement unchanged; a null becomes 0.
                        value = data.Achievement ?? 0;
                    }

                    // The score AddTrain left on the row stands unless the converted value matches
                    // a standard, with the same half-open MinValue <= value < MaxValue rule.
                    sportsTestValueEntity.Score = (float)(data.Score ?? 0);
                    // The match uses the converted value, so for BMI and 50 m runs it can pick a
                    // different band from AddTrain's match on the unconverted achievement.
                    var hs = healthStandards.Where(x =>
                            x.CategoryEnum.Equals(categoryEnum) && x.GradeId == data.GradeId && x.Sex == data.Sex &&
                            value >= x.MinValue && value < x.MaxValue)
                        .FirstOrDefault();
                    // Rank is set only when a standard matches; otherwise it keeps the entity's
                    // default.
                    if (hs != null)
                    {
                        sportsTestValueEntity.Score = hs.Score;
                        sportsTestValueEntity.Rank = hs.Rank;
                    }
                    sportsTestValueEntity.SchoolCode = schoolCode;

                    // The explicit cast means a null Sex on the student throws here.
                    sportsTestValueEntity.Sex = (int)data.Sex;
                    sportsTestValueEntity.DataSource = VOL.Entity.Enum.DataSource.PadInput;
                    // CategoryValue falls back to 0 when the project id is unknown.
                    sportsTestValueEntity.CategoryValue = project?.CategoryValue ?? 0;

                    sportsTestValueEntity.CategoryEnum = categoryEnum;
                    sportsTestValueEntity.GradeId = data.GradeId;
                    sportsTestValueEntity.GradeName = data.GradeName;
                    sportsTestValueEntity.ClassId = data.ClassId;
                    sportsTestValueEntity.ClassName = data.ClassName;

                    sportsTestValueEntity.TeacherId = data.TeacherId ?? 0;
                    sportsTestValueEntity.TeacherName = data.Teacher;
                    sportsTestValueEntity.StudentNo = data.StudentNo;
                    sportsTestValueEntity.StudentName = data.StudentName;
                    sportsTestValueEntity.Value = value;
                    // Creator holds the organisation id, or 0 when OrgId is null.
                    sportsTestValueEntity.Creator = dto.OrgId ?? 0;
                    sportsTestValueEntity.CreateDate = createDate;
                    // Convert.ToDateTime gives DateTime.MinValue for a null StartTime and throws
                    // FormatException for an unparsable string.
                    sportsTestValueEntity.ScoreTime = Convert.ToDateTime(dto.StartTime);
                    sportsTestValueEntity.AdditionalScore = (float)(data.PlusesScore ?? 0);
                    // Year and Semester come from a freshly constructed SemesterDto, not from the
                    // submitted data.
                    var semester = new SemesterDto();
                    sportsTestValueEntity.Year = semester.Year;
                    sportsTestValueEntity.Semester = semester.Semester;
                    sportsTestValueEntity.IsDisplay = true;
                    sportsTestValueEntities.Add(sportsTestValueEntity);
                }
            }
            return sportsTestValueEntities;
        }

        public async Task<GradeRankingVo> GradeRankingGet(int studentId, int trainId)
        {
            // Loads only this session's student rows, so all ranking below is among rows of one
            // training.
            var gradeTrainStudents = await _sportsContext.XW_TrainStudents.Where(x => x.XW_SportsTestDataId == trainId)
                .Select(x => new
                {
                    x.GradeId,
                    x.StudentId,
                    x.StudentName,
                    x.Rating,
                    x.CreateTime,
                    x.Score,
                })
                .ToListAsync();
            var gradeRankingVo = new GradeRankingVo();
            // The month window runs from the first to the last day of the current UTC month.
            var currentDate = DateTime.UtcNow;
            var firstDayOfMonth = new DateTime(currentDate.Year, currentDate.Month, 1);
            var lastDayOfMonth = firstDayOfMonth.AddMonths(1).AddDays(-1);

            // The student's first row in this session supplies the grade, the rating and the
            // score. If the student is absent, an empty result is returned.
            var student = gradeTrainStudents.FirstOrDefault(x => x.StudentId == studentId);
            if (student == null)
            {
                return gradeRankingVo;
            }
            // CreateTime is a string. Rows that fail DateTime.TryParse are dropped. Only the date
            // part is compared with the last day, so a row at 23:00 on that day still counts.
            var monthList = gradeTrainStudents.Where(x =>
                x.GradeId == student.GradeId && DateTime.TryParse(x.CreateTime, out DateTime cTime) && cTime >= firstDayOfMonth && cTime.Date <= lastDayOfMonth)
                    .OrderByDescending(x => x.Score).ToList();
            // Ranks are 1-based positions by Score, highest first; tied scores still get
            // consecutive ranks. The student's highest-scoring row of the month sets the rank, and
            // "无数据" is returned when no row of theirs falls in the month.
            var monthRanking = monthList.Select((x, index) => new
            {
                x.StudentId,
                rank = index + 1
            }).FirstOrDefault(x => x.StudentId == student.StudentId)?.rank.ToString()
            ?? "无数据";
            gradeRankingVo.Rating = Util.GetRankStr(student.Score);
            gradeRankingVo.MonthRanking = monthRanking;
            gradeRankingVo.Score = student.Score.ToString();
            return gradeRankingVo;
        }

        public async Task<TrainHistoryResponseDto> HistoryGet(HistoryGetDto dto)
        {
            // Finds every session of this organisation, project kind and mode. The rows are loaded
            // and their ids taken in memory, and Contains below sends those ids back as an IN
            // list.
            var trainIds = (await _sportsContext.XW_SportsTestData.Where(x => x.OrgId == dto.OrgId &&
            x.ProjectKind == dto.ProjectKind &&
            x.ModelType == dto.ModelType).ToListAsync()).Select(t => t.Id).ToList();
            
            var studentList = await _sportsContext.XW_TrainStudents.Where(x => trainIds.Contains(x.XW_SportsTestDataId)).
                Select(x => new {
                    x.GradeId,
                    x.StudentId,
                    x.StudentName,
                    x.Rating,
                    x.CreateTime,
                    x.Score,
                }).ToListAsync();
            // Uses the first row the query returns for this student, which may not be their best;
            // Rating and Score come from that row.
            var student = studentList.Where(x => x.StudentId == dto.StudentId).FirstOrDefault();
            // A student with no sessions in this project and mode gets an empty result, not an error.
            if (student == null)
            {
                return new TrainHistoryResponseDto();
            }
            var currentDate = DateTime.UtcNow;
            var firstDayOfMonth = new DateTime(currentDate.Year, currentDate.Month, 1);
            var lastDayOfMonth = firstDayOfMonth.AddMonths(1).AddDays(-1);
            // Ranks all rows of the student's grade across these sessions within the current UTC
            // month, with unparsable CreateTime values dropped, by Score, highest first.
            var monthList = studentList.Where(x=>x.GradeId== student.GradeId && DateTime.TryParse(x.CreateTime, out DateTime cTime) && cTime >= firstDayOfMonth && cTime.Date <= lastDayOfMonth)
                .OrderByDescending(x => x.Score).ToList();
            //年级排名
            var monthRanking = monthList.Select((x, index) => new
            {
                x.StudentId,
                rank=index+1
            }).FirstOrDefault(x => x.StudentId == student.StudentId)?.rank.ToString() 
            ?? "无数据";

            // MonthRanking reflects the student's best row of the month, while Rating and Score
            // come from the row picked above.
            return new TrainHistoryResponseDto() {
                Rating = Util.GetRankStr(student.Score),
                MonthRanking = monthRanking,
                Score = student.Score.ToString()
            };
        }

        /// <summary>
        /// 单次分析历史
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public async Task<TrainAnalusisVo> TrainAnalysisHistoryDetail(HistoryDetailRequestDto dto)
        {
            // FirstAsync throws when the training-student id does not exist.
            var trainModel = await _sportsContext.XW_TrainStudents.Where(x => x.Id == dto.TrainStudentId).
                Select(x => new { 
                    x.GradeId,
                    x.XW_SportsTestDataId,
                    x.ModelType,
                }).FirstAsync();
            // Loads the class name and mode of the session this attempt belongs to; FirstAsync
            // throws if that session row is missing.
            var train = await _sportsContext.XW_SportsTestData.Where(x => x.Id == trainModel.XW_SportsTestDataId).
                Select(x=>new {
                    x.ClassName,
                    x.ModelType,
                }).FirstAsync();
            // Collects every session of the organisation with the same class name and mode, so the
            // attempt is compared with that class's other sessions.
            var trainIds = (await _sportsContext.XW_SportsTestData.Where(x => x.OrgId == dto.OrgId &&
            x.ClassName == train.ClassName &&
            x.ModelType == Convert.ToInt32(train.ModelType)).ToListAsync()).Select(t => t.Id).ToList();
            var studentList = await _sportsContext.XW_TrainStudents.Where(x => trainIds.Contains(x.XW_SportsTestDataId)).
                Select(x => new {
                    x.Id,
                    x.ClassName,
                    x.StudentId,
                    x.StudentName,
                    x.GradeId,
                    x.Sex,
                    x.Score,
                    x.Achievement,
                    x.CreateTime
                }).ToListAsync();
            // The requested attempt is found again by its own row id within the loaded rows.
            var student= studentList.FirstOrDefault(x => x.Id == dto.TrainStudentId);
            var currentDate = DateTime.UtcNow;
            var firstDayOfMonth = new DateTime(currentDate.Year, currentDate.Month, 1);
            var lastDayOfMonth = firstDayOfMonth.AddMonths(1).AddDays(-1);
            //单月班级排名
            var monthList = studentList.Where(x => x.GradeId == student.GradeId && DateTime.TryParse(x.CreateTime, out DateTime cTime) && cTime >= firstDayOfMonth && cTime.Date <= lastDayOfMonth)
                .OrderByDescending(x => x.Achievement).ToList();
            var monthRanking = monthList.Select((x, index) => new
            {
                x.Id,
                rank = index + 1
            }).FirstOrDefault(x => x.Id == student.Id)?.rank.ToString()
            ?? "无数据";

            // The rating is derived from the attempt's Score, and the same string fills both the
            // Data and SonData parts of the result.
            string studentRank = Util.GetRankStr(student.Score);

            // The photo comes from the Student table and is null when no student row matches.
            var stuHeadUrl = await _sportsContext.Student.Where(x => x.Id == student.StudentId).Select(x => x.Photo).FirstOrDefaultAsync();
            return new TrainAnalusisVo() {
                Data = new TrainAnalysisItemPersonVo()
                {
                    ClassName = student.ClassName,
                    HeadImgUrl = stuHeadUrl,
                    Sex = student.Sex == 1 ? "男" : "女",
                    StudentName = student.StudentName,
                    Achievement = student.Achievement.ToString()??"无数据",
                    Rating = studentRank,
                    ClassRanking = monthRanking
                },
                SonData = new TrainAnalysisSonItemVo()
                {
                    Rating=studentRank,
                    StudentName=student.StudentName,
                    ClassRanking=monthRanking,
                }
            };
        }

        /// <summary>
        /// 个人分析历史
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public async Task<TrainHistoryPersonVo> HistoryPersonGet(HistoryPersonGetDto dto)
        {
            // Finds every session of the organisation, project kind and mode, the same way
            // HistoryGet does.
            var trainIds = (await _sportsContext.XW_SportsTestData.Where(x => x.OrgId == dto.OrgId &&
            x.ProjectKind == dto.ProjectKind &&
            x.ModelType == dto.ModelType).ToListAsync()).Select(t => t.Id).ToList();

            var studentList = await _sportsContext.XW_TrainStudents.Where(x => trainIds.Contains(x.XW_SportsTestDataId)).
                Select(x => new {
                    x.Id,
                    x.ClassName,
                    x.StudentId,
                    x.StudentName,
                    x.GradeId,
                    x.Sex,
                    x.Score,
                    x.Achievement,
                    x.CreateTime
                }).ToListAsync();
            // The student's row with the highest Achievement is the one reported and ranked over
            // all history; within the month, the student's best row of the month is.
            var student = studentList.Where(x => x.StudentId == dto.StudentId).OrderByDescending(x=>x.Achievement).FirstOrDefault();
            // A student with no rows in these sessions gets an empty result.
            if (student == null)
            {
                return new TrainHistoryPersonVo();
            }
            var currentDate = DateTime.UtcNow;
            var firstDayOfMonth = new DateTime(currentDate.Year, currentDate.Month, 1);
            var lastDayOfMonth = firstDayOfMonth.AddMonths(1).AddDays(-1);

            //历史排名
            var historyList = studentList.Where(x => x.GradeId == student.GradeId).OrderByDescending(x => x.Achievement).ToList()
                .Select((x, index) => new  {  Entity = x, Rank = index + 1  })
                .ToList();
            // The same ranking restricted to rows whose parsed CreateTime falls in the current UTC
            // month.
            var monthList = studentList.Where(x => x.GradeId == student.GradeId && DateTime.TryParse(x.CreateTime, out DateTime cTime) && cTime >= firstDayOfMonth && cTime.Date <= lastDayOfMonth)
                .OrderByDescending(x => x.Achievement).ToList().Select((x, index) => new
                {
                    Entity = x,
                    Rank = index + 1
                })
                .ToList();

            string headImgUrl = await _sportsContext.Student.Where(x => x.Id == student.StudentId).Select(x => x.Photo).FirstOrDefaultAsync();

            return new TrainHistoryPersonVo()
            {
                //年级排名
                ClassName = student.ClassName,
                HeadImgUrl = headImgUrl,
                Sex = student.Sex == 1 ? "男" : "女",
                StudentName = student.StudentName,
                HistoryBestScore = student.Achievement.ToString() ?? "无数据",
                HistoryRanking = historyList.FirstOrDefault(x => x.Entity.Achievement == student.Achievement)?.Rank.ToString()??"-1",
                MonthBestScore = monthList.Where(x => x.Entity.StudentId == student.StudentId).Max(x => x.Entity.Achievement).ToString() ?? "无数据",
                MonthRanking = monthList.FirstOrDefault(x => x.Entity.StudentId == student.StudentId)?.Rank.ToString() ?? "-1",
                
            };
        }

        public async Task<TableDataPersonAnalysisVo> HistoryPersonListGet(HistoryPersonListDto dto)
        {
            // Loads the sessions of this organisation, project kind and mode; their TrainCount
            // values feed AllCount below.
            var trains = await _sportsContext.XW_SportsTestData.Where(x => x.OrgId == dto.OrgId &&
            x.ProjectKind == dto.ProjectKind &&
            x.ModelType == dto.ModelType).ToListAsync();
            var trainIds = trains.Select(t => t.Id).ToList();
            // Rows are restricted to the requested grade in the database. A null Achievement
            // becomes 0, and Sex is turned into "男" or "女" before the sex filter runs.
            var studentList = await _sportsContext.XW_TrainStudents
                .Where(x => trainIds.Contains(x.XW_SportsTestDataId) && x.GradeId == dto.GradeId).
                Select(x => new PersonAnalysisVo
                {
                    ClassName = x.ClassName,
                    StudentName = x.StudentName,
                    GradeId = x.GradeId,
                    Sex = x.Sex == 1 ? "男" : "女",
                    Score= x.Score,
                    Achievement = x.Achievement??0,
                    CreateTime = x.CreateTime
                }).ToListAsync();
            // dto.Sex "1" keeps only boys and "2" only girls; any other value keeps everyone.
            if (dto.Sex == "1")
            {
                studentList = studentList.Where(x => x.Sex=="男").ToList();
            }
            else if (dto.Sex == "2")
            {
                studentList = studentList.Where(x => x.Sex == "女").ToList();
            }
            var list = new List<PersonAnalysisVo>();
            // Mode 7 lists the lowest achievement first; every other mode lists the highest first.
            if (dto.ModelType == 7)
            {
                list = studentList.OrderBy(x => x.Achievement).ToList();
            }
            else
            {
                list = studentList.OrderByDescending(x => x.Achievement).ToList();
            }

            // Rank is the 1-based position in the sorted list, so equal achievements get
            // consecutive ranks.
            var historyList = list.Select((x, index) => new PersonAnalysisVo
            {
                ClassName = x.ClassName,
                StudentName = x.StudentName,
                GradeId = x.GradeId,
                Sex = x.Sex,
                CreateTime = x.CreateTime,
                Achievement = x.Achievement,
                Score = x.Score,
                Rank = index + 1
            }).ToList();
            // AllCount sums TrainCount over the sessions, with null counted as 0. JoinCount and
            // PassCount count rows after the sex filter, so a student tested twice counts twice.
            // For example, scores 75, 60 and 59 give a PassCount of 2.
            return new TableDataPersonAnalysisVo
            {
                AllCount=trains.Sum(x=>x.TrainCount??0),
                JoinCount=studentList.Count,
                PassCount=studentList.Count(x=>x.Score>=60),
                HistoryList = historyList,
            };
        }

        /// <summary>
        /// 通过机构ID获取年级
        /// </summary>
        /// <param name="orgId"></param>
        /// <returns></returns>
        public async Task<List<GradeVo>> GetGradeListByOrg(int orgId)
        {
            // FirstAsync throws when no school has this id.
            var schoolCode = await _sportsContext.School.Where(x => x.Id == orgId).Select(x => x.SchoolCode).FirstAsync();
            // Returns the grades linked to the school through SchoolAssocGrade; a grade missing
            // from Grade is dropped by the inner join.
            return await (from s in _sportsContext.SchoolAssocGrade
                            join g in _sportsContext.Grade
                            on s.GradeId equals g.Id
                            where s.SchoolCode == schoolCode
                            select new GradeVo
                            {
                                GradeId=g.Id,
                                GradeName=g.GradeName
                            })
                .ToListAsync();
        }
        /// <summary>
        /// 分数趋势分析
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public async Task<ScoreRankingVo> ScoreRanking(ScoreRankingDto dto)
        {
            // Loads the sessions of this organisation, project kind and mode; only their ids are
            // used below.
            var trains = await _sportsContext.XW_SportsTestData.Where(x => x.OrgId == dto.OrgId &&
            x.ProjectKind == dto.ProjectKind &&
            x.ModelType == dto.ModelType).ToListAsync();
            // Times "1" is the current UTC week from Monday to Sunday. The days back to Monday are
            // (DayOfWeek + 6) % 7; for a Wednesday that is (3 + 6) % 7 = 2, so the window is
            // Monday to Monday + 6. "2" is the current month. "3" runs from 1 March to 31 August
            // during months 3 to 8, and otherwise from 1 September to the last day of February,
            // crossing the year. DaysInMonth handles leap years. Any other value means no date
            // limit.
            var trainIds = trains.Select(t => t.Id).ToList();
            (DateTime startDate, DateTime endDate) = dto.Times switch{
                "1" => (DateTime.UtcNow.Date.AddDays(-(((int)DateTime.UtcNow.Date.DayOfWeek + 6) % 7)),DateTime.UtcNow.Date.AddDays(6-((int)DateTime.UtcNow.Date.DayOfWeek + 6) % 7)),
                "2" => (new DateTime(DateTime.UtcNow.Date.Year, DateTime.UtcNow.Date.Month, 1), new DateTime(DateTime.UtcNow.Date.Year, DateTime.UtcNow.Date.Month,1).AddMonths(1).AddDays(-1)),
                "3" => DateTime.UtcNow.Date.Month < 9 && DateTime.UtcNow.Date.Month > 2 ? (new DateTime(DateTime.UtcNow.Date.Year, 3, 1), new DateTime(DateTime.UtcNow.Date.Year, 8, DateTime.DaysInMonth(DateTime.UtcNow.Date.Year, 8))) : (new DateTime(DateTime.UtcNow.Date.Month >= 9 ? DateTime.UtcNow.Date.Year : DateTime.UtcNow.Date.Year - 1, 9, 1), new DateTime(DateTime.UtcNow.Date.Month >= 9 ? DateTime.UtcNow.Date.Year + 1 : DateTime.UtcNow.Date.Year, 2, DateTime.DaysInMonth(DateTime.UtcNow.Date.Month >= 9 ? DateTime.UtcNow.Date.Year + 1 : DateTime.UtcNow.Date.Year, 2))),
                _ => (DateTime.MinValue, DateTime.MaxValue)
            };

            var studentList = await _sportsContext.XW_TrainStudents
                .Where(x => trainIds.Contains(x.XW_SportsTestDataId) && x.GradeId == dto.GradeId)
                .Select(x => new
                {
                    x.StudentName,
                    x.ClassName,
                    x.Achievement,
                    x.CreateTime,
                    x.Sex
                }).ToListAsync();
            // Rows whose CreateTime cannot be parsed are dropped. The end is compared by date
            // only, so the whole last day counts. dto.Sex "1" and "2" filter on Sex 1 and 2.
            var studentTempList = studentList.Where(x => DateTime.TryParse(x.CreateTime, out DateTime cTime) && cTime >= startDate && cTime.Date <= endDate).Where(x =>
            {
                if (dto.Sex == "1")
                {
                    return x.Sex == 1;

                }
                else if (dto.Sex == "2")
                {
                    return x.Sex == 2;
                }
                return true;
            }
                ).ToList();
            // Mode 7 sorts ascending with null treated as Int32.MaxValue; other modes sort
            // descending with null treated as Int32.MinValue. Either way, rows without an
            // achievement sort last.
            var list = (dto.ModelType == 7 ? studentTempList.OrderBy(x => x.Achievement ?? Int32.MaxValue) : studentTempList.OrderByDescending(x => x.Achievement ?? Int32.MinValue)).ToList();

            var returnList = list.Select(x => new RankingVo()
            {
                Name = x.StudentName,
                ClassName = x.ClassName,
                Achievement = dto.ModelType != 7 ? x.Achievement == null ? "无数据" : x.Achievement.Value.ToString() : x.Achievement == null ? "无数据" : $"{x.Achievement.Value / 1000}.{x.Achievement.Value % 1000:D3}"
            }).ToList();

            return new ScoreRankingVo()
            {
                Times = dto.Times,
                Lists = returnList
            };
        }

        public async Task<List<ProjectVo>> GetProjectInfo(int orgId)
        {
            // ProjectKind and ProjectId both take the mode's ProjectKind, while ModelType takes
            // the mode's own Id. orgId does not filter the query.
            return await _sportsContext.XW_ProjectMode.Select(x => new ProjectVo
            {
                ProjectKind=x.ProjectKind,
                ProjectId=x.ProjectKind,
                ModelType=x.Id,
                ProjectName=x.Name
            }).ToListAsync();
        }

        public async Task<bool> AddWeBankUserFace(AddWeBankUserFaceDto dto)
        {
            // Rejects a null DTO, an empty PicUrlA or a UserId of 0 with false, before any
            // database access.
            if (dto == null || dto.PicUrlA.Length == 0 || dto.UserId == 0)
            {
                return false;
            }
            var student = await _sportsContext.Student.Where(x => x.Id == dto.UserId).FirstOrDefaultAsync();
            if (student == null)
            {
                return false;
            }
            // FirstOrDefaultAsync on an int projection yields 0 when the class row is missing, so
            // the upload path then contains 0 as the grade.
            var grade = await _sportsContext.Class.Where(x => x.Id == student.ClassId).Select(x => x.GradeId).FirstOrDefaultAsync();
            // The upload folder is built from the school code, grade id and class id, with the
            // student number as the file name; the returned value is stored as the student's
            // photo.
            var photo = ALiYunOss.Upload(dto.PicUrlA,
                $"Upload/{student.SchoolCode}/Photo/Student/{grade}/{student.ClassId}/",
                student.StudentNo,
                compress:false);
            student.Photo = photo;
            _sportsContext.Student.Update(student);
            var res = await _sportsContext.SaveChangesAsync();
            // Returns true only when SaveChangesAsync reports at least one affected row.
            return res > 0;
        }
    }
}
