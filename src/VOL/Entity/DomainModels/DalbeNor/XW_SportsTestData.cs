/*
 * Defines two EF Core entity classes: one row per sports test or training session, and one row
 * holding that session's lap settings. XW_SportsTestData stores what identifies the session, such
 * as exam, project, school, grade, class, teacher and mode codes. It also stores results that are
 * mostly split by sex: totals, extremes, averages, medians, grade-band headcounts, improvement
 * figures and loss counters. XW_TrainSetting stores lap counts and intervals, with a separate set
 * for girls. It refers back to its session through XW_SportsTestDataId, and EF Core conventions
 * treat the paired navigation properties as a one-to-one link with the foreign key on the setting
 * row.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using VOL.Entity.DomainModels.DalbeNor;

namespace VOL.Entity.DomainModels.DalbeNor
{
    /// <summary>
    /// Comment attributes on the properties become database column comments in EF Core migrations,
    /// and Display supplies the names shown in metadata, so editing either changes generated schema
    /// or UI text.
    /// </summary>
    [Table("XW_SportsTestData")]
    public class XW_SportsTestData
    {
        /// <summary>
        /// The database assigns Id on insert, so a new instance keeps 0 until SaveChanges, and EF
        /// then writes the generated value back.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Display(Description = "主键Id")]
        [Comment("Id")]
        public int Id { get; set; }
        
        [Display(Name = "ExaminationId")]
        [Comment("考试id")]
        public int? ExaminationId { get; set; }

        [Display(Name = "ExaminationName")]
        [Comment("考试名称")]
        public string ExaminationName { get; set; }

        /// <summary>
        /// ProjectType and ProjectKind are separate columns with separate code sets, so a 1 in one
        /// does not mean the same as a 1 in the other.
        /// </summary>
        [Display(Name = "ProjectType")]
        [Comment("项目类型(1体检 2体质)")]
        public int? ProjectType { get; set; }
        
        [Display(Name = "ProjectId")]
        [Comment("项目ID")]
        public int? ProjectId { get; set; }
        
        [Display(Name = "ProjectName")]
        [Comment("项目名称")]
        public string ProjectName { get; set; }
        
        /// <summary>
        /// ClassId must be read together with this code, because the same column holds either a
        /// class id or a roster id depending on it.
        /// </summary>
        [Display(Name = "RosterType")]
        [Comment("模式类型(1随堂模式2名单模式3刷卡或手动录入)")]
        public int? RosterType { get; set; }
        
        [Display(Name = "OrgId")]
        [Comment("学校ID")]
        public int? OrgId { get; set; }
        
        [Display(Name = "GradeId")]
        [Comment("年级ID")]
        public int? GradeId { get; set; }
        
        [Display(Name = "GradeName")]
        [Comment("年级名称")]
        public string GradeName { get; set; }
        
        [Display(Name = "ClassId")]
        [Comment("班级或者名单id（根据roster_type来判断）")]
        public int? ClassId { get; set; }
        
        [Display(Name = "ClassName")]
        [Comment("班级名称")]
        public string ClassName { get; set; }
        
        [Display(Name = "GroupId")]
        [Comment("组别")]
        public string GroupId { get; set; }
        
        [Display(Name = "TeacherId")]
        [Comment("老师ID")]
        public int? TeacherId { get; set; }
        
        [Display(Name = "TeacherName")]
        [Comment("老师名称")]
        public string TeacherName { get; set; }
        
        [Display(Name = "ModelType")]
        [Comment("训练模式")]
        public int? ModelType { get; set; }
        
        [Display(Name = "MarkType")]
        [Comment("评分标准类型(1国家标准2地方标准3自定义标准)")]
        public int? MarkType { get; set; }
        
        [Display(Name = "ProjectKind")]        
        [Comment("项目类型(1跳绳2跑步)")]
        public int? ProjectKind { get; set; }
        
        [Display(Name = "ProjectRuleId")]
        [Comment("训练标准ID")]
        public int? ProjectRuleId { get; set; }
        
        [Display(Name = "ProjectKindName")]
        [Comment("项目类型名称")]
        public string ProjectKindName { get; set; }
        
        [Display(Name = "MarkTypeName")]
        [Comment("评分标准类型名称")]
        public string MarkTypeName { get; set; }
        
        [Display(Name = "ModelTypeName")]
        [Comment("项目模式名称")]
        public string ModelTypeName { get; set; }
        
        [Display(Name = "TrainCount")]
        [Comment("训练人数")]
        public int? TrainCount { get; set; }
        
        /// <summary>
        /// The start and end times are stored as strings, so query ordering or comparison on them
        /// is textual and depends on every writer using one consistent format.
        /// </summary>
        [Display(Name = "StartTime")]
        [Comment("开始时间")]
        public string StartTime { get; set; }
        
        [Display(Name = "EndTime")]
        [Comment("结束时间")]
        public string EndTime { get; set; }
        
        [Display(Name = "MaleTotal")]
        [Comment("男生总数")]
        public int? MaleTotal { get; set; }
        
        [Display(Name = "FemaleTotal")]
        [Comment("女生总数")]
        public int? FemaleTotal { get; set; }
        
        /// <summary>
        /// Summed counts and scores are double while the per-sex max and min counts are int, so a
        /// total can hold fractions but an extreme must be a whole number.
        /// </summary>
        [Display(Name = "MaleCount")]
        [Comment("男生总成绩")]
        public double? MaleCount { get; set; }
        
        [Display(Name = "MaleMaxCount")]
        [Comment("男生最大值")]
        public int? MaleMaxCount { get; set; }
        
        [Display(Name = "MaleMinCount")]
        [Comment("男生最小值")]
        public int? MaleMinCount { get; set; }
        
        [Display(Name = "FemaleCount")]
        [Comment("女生总成绩")]
        public double? FemaleCount { get; set; }
        
        [Display(Name = "FemaleMaxCount")]
        [Comment("女生最大值")]
        public int? FemaleMaxCount { get; set; }
        
        [Display(Name = "FemaleMinCount")]
        [Comment("女生最小值")]
        public int? FemaleMinCount { get; set; }
        
        [Display(Name = "MaleScore")]
        [Comment("男生总分数")]
        public double? MaleScore { get; set; }
        
        [Display(Name = "MaleMaxScore")]
        [Comment("男生最大分数")]
        public double? MaleMaxScore { get; set; }
        
        [Display(Name = "MaleMinScore")]
        [Comment("男生最小分数")]
        public double? MaleMinScore { get; set; }
        
        [Display(Name = "FemaleScore")]
        [Comment("女生总分数")]
        public double? FemaleScore { get; set; }
        
        [Display(Name = "FemaleMaxScore")]
        [Comment("女生最大分数")]
        public double? FemaleMaxScore { get; set; }
        
        [Display(Name = "FemaleMinScore")]
        [Comment("女生最小分数")]
        public double? FemaleMinScore { get; set; }
        
        /// <summary>
        /// These four band headcounts are not tied to MaleTotal in this class, so any check that
        /// they add up belongs to the code that fills them.
        /// </summary>
        [Display(Name = "MaleFine")]
        [Comment("男生优秀人数")]
        public int? MaleFine { get; set; }
        
        [Display(Name = "MaleGood")]
        [Comment("男生良好人数")]
        public int? MaleGood { get; set; }
        
        [Display(Name = "MalePass")]
        [Comment("男生及格人数")]
        public int? MalePass { get; set; }
        
        [Display(Name = "MaleFail")]
        [Comment("男生不及格人数")]
        public int? MaleFail { get; set; }
        
        [Display(Name = "FemaleFine")]
        [Comment("女生优秀人数")]
        public int? FemaleFine { get; set; }
        
        [Display(Name = "FemaleGood")]
        [Comment("女生良好人数")]
        public int? FemaleGood { get; set; }
        
        [Display(Name = "FemalePass")]
        [Comment("女生及格人数")]
        public int? FemalePass { get; set; }
        
        [Display(Name = "FemaleFail")]
        [Comment("女生不及格人数")]
        public int? FemaleFail { get; set; }
        
        /// <summary>
        /// PassingRate is a single value covering both sexes, unlike the split columns around it.
        /// </summary>
        [Display(Name = "PassingRate")]
        [Comment("及格率")]
        public double? PassingRate { get; set; }
        
        [Display(Name = "MaleAvgCount")]
        [Comment("男生平均个数")]
        public double? MaleAvgCount { get; set; }
        
        [Display(Name = "FemaleAvgCount")]
        [Comment("女生平均个数")]
        public double? FemaleAvgCount { get; set; }
        
        [Display(Name = "MaleAvgScore")]
        [Comment("男生平均分数")]
        public double? MaleAvgScore { get; set; }
        
        [Display(Name = "FemaleAvgScore")]
        [Comment("女生平均分数")]
        public double? FemaleAvgScore { get; set; }
        
        /// <summary>
        /// The medians are double so that an even-sized group can store the midpoint between two
        /// values.
        /// </summary>
        [Display(Name = "MaleMedianCount")]
        [Comment("男生中位数")]
        public double? MaleMedianCount { get; set; }
        
        [Display(Name = "FemaleMedianCount")]
        [Comment("女生中位数")]
        public double? FemaleMedianCount { get; set; }
        
        /// <summary>
        /// Improvement counts are int while improvement scores are double, so an average placed in
        /// these count columns cannot keep a fractional part.
        /// </summary>
        [Display(Name = "MaleAvgImproveCount")]
        [Comment("男生平均值")]
        public int? MaleAvgImproveCount { get; set; }
        
        [Display(Name = "MaleMaxImproveCount")]
        [Comment("男生最大值")]
        public int? MaleMaxImproveCount { get; set; }
        
        [Display(Name = "MaleMinImproveCount")]
        [Comment("男生最小值")]
        public int? MaleMinImproveCount { get; set; }
        
        [Display(Name = "FemaleAvgImproveCount")]
        [Comment("女生平均值")]
        public int? FemaleAvgImproveCount { get; set; }
        
        [Display(Name = "FemaleMaxImproveCount")]
        [Comment("女生最大值")]
        public int? FemaleMaxImproveCount { get; set; }
        
        [Display(Name = "FemaleMinImproveCount")]
        [Comment("女生最小值")]
        public int? FemaleMinImproveCount { get; set; }
        
        [Display(Name = "MaleAvgImproveScore")]
        [Comment("男生平均分数")]
        public double? MaleAvgImproveScore { get; set; }
        
        [Display(Name = "MaleMaxImproveScore")]
        [Comment("男生最大分数")]
        public double? MaleMaxImproveScore { get; set; }
        
        [Display(Name = "MaleMinImproveScore")]
        [Comment("男生最小分数")]
        public double? MaleMinImproveScore { get; set; }
        
        [Display(Name = "FemaleAvgImproveScore")]
        [Comment("女生平均分数")]
        public double? FemaleAvgImproveScore { get; set; }
        
        [Display(Name = "FemaleMaxImproveScore")]
        [Comment("女生最大分数")]
        public double? FemaleMaxImproveScore { get; set; }
        
        [Display(Name = "FemaleMinImproveScore")]
        [Comment("女生最小分数")]
        public double? FemaleMinImproveScore { get; set; }
        
        [Display(Name = "CheckCode")]
        [Comment("提交标识")]
        public string CheckCode { get; set; }
        
        [Display(Name = "CreateTime")]
        [Comment("创建时间")]
        public string CreateTime { get; set; }
        
        [Display(Name = "CreateBy")]
        [Comment("创建人")]
        public string CreateBy { get; set; }
        
        [Display(Name = "UpdateTime")]
        [Comment("修改时间")]
        public string UpdateTime { get; set; }
        
        [Display(Name = "UpdateBy")]
        [Comment("修改人")]
        public string UpdateBy { get; set; }
        
        /// <summary>
        /// DoubleFlag is a nullable bool, so null (not recorded) is a third state distinct from
        /// false.
        /// </summary>
        [Display(Name = "DoubleFlag")]
        [Comment("是否双人模式")]
        public bool? DoubleFlag { get; set; }
        
        [Display(Name = "Source")]
        [Comment("数据来源(1:pad, 2:微信小程序)")]
        public int? Source { get; set; }

        [Display(Name = "StudentName")]
        [Comment("学生姓名")]
        public string StudentName { get; set; }

        /// <summary>
        /// This navigation is not virtual, so proxy lazy loading cannot fill it; it stays null
        /// unless it is loaded with Include or the related setting is already tracked.
        /// </summary>
        [Display(Name = "TrainSetting")]
        [Comment("训练设置")]
        public XW_TrainSetting TrainSetting { get; set; }

        /// <summary>
        /// MinErrorCount starts at 99999 instead of null, so an instance saved without a real
        /// minimum stores 99999 rather than NULL. Readers should treat that value as no result.
        /// </summary>
        [Display(Name = "MinErrorCount")]
        [Comment("失误最少的同学次数")]
        public int? MinErrorCount { get; set; } = 99999;

        /// <summary>
        /// Like MinErrorCount, this starts at a large value (999999) rather than null, so an unset
        /// minimum is saved as that number.
        /// </summary>
        [Display(Name = "MinIntoStateTime")]
        [Comment("进入状态最快的同学耗时（心率借用这个字段。班级运动时间）")]
        public int? MinIntoStateTime { get; set; } = 999999;

        [Display(Name = "MinAvgTime")]
        [Comment("第一名平均耗时")]
        public int? MinAvgTime { get; set; } = 999999;

        /// <summary>
        /// The counters start at 0 because adding to a null int? gives null. For example, null + 3
        /// stays null, while 0 + 3 gives 3, so accumulating into these fields works without a null
        /// check.
        /// </summary>
        [Display(Name = "TotalErrorCount")]
        [Comment("失误总次数")]
        public int? TotalErrorCount { get; set; } = 0;

        [Display(Name = "LossesCount1")]
        [Comment("失误损失次数")]
        public int? LossesCount1 { get; set; } = 0;

        [Display(Name = "LossesCount2")]
        [Comment("甩绳速度偏慢损失次数")]
        public int? LossesCount2 { get; set; } = 0;

        [Display(Name = "LossesCount3")]
        [Comment("进入状态过慢损失次数")]
        public int? LossesCount3 { get; set; } = 0;

        /// <summary>
        /// StudentList starts as an empty list, so callers can add students at once, and an empty
        /// list rather than null means no students.
        /// </summary>
        [Display(Name = "StudentList")]
        [Comment("学生列表")]
        public List<XW_TrainStudents> StudentList { get; set; } = new List<XW_TrainStudents>();
    }

    /// <summary>
    /// Holds the lap configuration for one session. The unsuffixed fields apply in general and the
    /// Girl-suffixed fields mirror them for female students.
    /// </summary>
    [Table("XW_TrainSetting")]
    public class XW_TrainSetting
    {
        /// <summary>
        /// The database assigns this key on insert, as with the session Id.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Display(Description = "主键Id")]
        [Comment("Id")]
        public int? Id { get; set; }

        /// <summary>
        /// TrainId is a plain column. The link EF Core uses to reach the session is
        /// XW_SportsTestDataId, because no navigation here matches TrainId.
        /// </summary>
        [Display(Name = "TrainId")]
        [Comment("训练ID")]
        public int? TrainId { get; set; }

        [Display(Name = "CircleCount")]
        [Comment("圈数")]
        public int? CircleCount { get; set; }
        
        [Display(Name = "CircleInterval")]
        [Comment("每圈时间间隔")]
        public int? CircleInterval { get; set; }

        /// <summary>
        /// FirstCircleWhole holds the codes 1 or 2 in a decimal column, so code comparing it should
        /// use decimal literals such as 2m.
        /// </summary>
        [Display(Name = "FirstCircleWhole")]
        [Comment("首圈是否整圈(1-不完整，2-完整)")]
        public decimal? FirstCircleWhole { get; set; }

        [Display(Name = "FirstCircleInterval")]
        [Comment("首圈时间间隔")]
        public int? FirstCircleInterval { get; set; }

        /// <summary>
        /// DecimalPlace is a digit count stored as decimal, so rounding APIs that take an int need
        /// it converted first.
        /// </summary>
        [Display(Name = "DecimalPlace")]
        [Comment("保留秒以下的小数位数")]
        public decimal? DecimalPlace { get; set; }

        /// <summary>
        /// The four girl fields have the same meanings and codes as CircleCount, CircleInterval,
        /// FirstCircleWhole and FirstCircleInterval above.
        /// </summary>
        [Display(Name = "CircleCountGirl")]
        [Comment("女生圈数")]
        public int? CircleCountGirl { get; set; }

        [Display(Name = "CircleIntervalGirl")]
        [Comment("女生每圈时间间隔")]
        public int? CircleIntervalGirl { get; set; }

        [Display(Name = "FirstCircleWholeGirl")]
        [Comment("女生首圈是否整圈(1-不完整，2-完整)")]
        public decimal? FirstCircleWholeGirl { get; set; }

        [Display(Name = "FirstCircleIntervalGirl")]
        [Comment("女生首圈时间间隔")]
        public int? FirstCircleIntervalGirl { get; set; }

        [Display(Name = "CreateTime")]
        [Comment("创建时间")]
        public string CreateTime { get; set; }

        [Display(Name = "CreateBy")]
        [Comment("创建人")]
        public string CreateBy { get; set; }

        /// <summary>
        /// This is the foreign key to the owning session. Being a non-nullable int makes the
        /// relationship required, so by EF Core default, deleting a session cascades to its setting
        /// row.
        /// </summary>
        public int XW_SportsTestDataId { get; set; }

        /// <summary>
        /// This back reference pairs with XW_SportsTestData.TrainSetting. Setting either side on
        /// tracked entities lets EF fix up the other and fill XW_SportsTestDataId on save.
        /// </summary>
        public XW_SportsTestData XW_SportsTestData { get; set; }
    }
}
