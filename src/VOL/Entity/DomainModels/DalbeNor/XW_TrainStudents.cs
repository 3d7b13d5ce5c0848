/*
 * Maps one student's result in a training session to a row for Entity Framework Core. The row
 * holds the training, project, school, grade, class and student identifiers beside copies of their
 * names, along with raw and formatted achievements, score, rating and rankings, error and loss
 * statistics, and audit fields stored as plain strings. Each row refers to one XW_SportsTestData
 * record through XW_SportsTestDataId. It also carries a collection of XW_TrainViolationsBO
 * objects, which starts out empty.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;

namespace VOL.Entity.DomainModels.DalbeNor
{
    /// <summary>
    /// Id is an identity column, so the database assigns it on insert. StudentId, Score, Times and
    /// XW_SportsTestDataId are non-nullable and read 0 until they are set, while most other numbers
    /// are nullable. ProjectKind and Sex hold small codes (1 or 2, per their column comments) but
    /// are typed as double, so a comparison like Sex == 1 is a floating-point comparison.
    /// </summary>
    [Table("XW_TrainStudents")]
    public class XW_TrainStudents
    {
        /// <example>1</example>
        
        [Key]
        [Display(Description = "主键Id")]
        [Comment("Id")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id {get;set;} 

        /// <example>3</example>
        
        [Display(Name = "TrainId")]
        [Comment("训练ID")]
        public int? TrainId {get;set;} 

        /// <example>1</example>
        
        [Display(Name = "ProjectId")]
        [Comment("项目ID")]
        public int? ProjectId {get;set;} 

        /// <example>1</example>
        
        [Display(Name = "ProjectKind")]
        [Comment("项目类型(1跳绳2跑步)")]
        public double? ProjectKind {get;set;} 

        /// <example>1</example>
        
        [Display(Name = "OrgId")]
        [Comment("学校ID")]
        public int? OrgId {get;set;} 

        /// <example>1</example>
        
        [Display(Name = "GradeId")]
        [Comment("年级ID")]
        public int? GradeId {get;set;} 

        
        /// <summary>
        /// GradeName is a separate string column next to GradeId, and nothing in this class keeps
        /// the two consistent, so writers must set both.
        /// </summary>
        [Display(Name = "GradeName")]
        [Comment("年级名称")]
        public string GradeName {get;set;} 

        /// <example>1</example>
        
        [Display(Name = "ClassId")]
        [Comment("班级ID")]
        public int? ClassId {get;set;} 

        
        /// <summary>
        /// ClassName is likewise a copy beside ClassId, and changing the id does not update the
        /// name.
        /// </summary>
        [Display(Name = "ClassName")]
        [Comment("班级名称")]
        public string ClassName {get;set;} 

        
        /// <summary>
        /// GroupName is free text, while the group's number is stored separately in the nullable
        /// GroupOrder.
        /// </summary>
        [Display(Name = "GroupName")]
        [Comment("组别")]
        public string GroupName {get;set;} 

        /// <example>1</example>
        
        [Display(Name = "GroupOrder")]
        [Comment("组号")]
        public int? GroupOrder {get;set;} 

        /// <example>1</example>
        
        [Display(Name = "TeacherId")]
        [Comment("老师ID")]
        public int? TeacherId {get;set;} 

        
        /// <summary>
        /// DeviceId is a string while the other identifiers are ints, so a device identifier is not
        /// limited to numbers.
        /// </summary>
        [Display(Name = "DeviceId")]
        [Comment("设备ID")]
        public string DeviceId {get;set;} 

        /// <example>1</example>
        
        [Display(Name = "StudentId")]
        [Comment("学生ID")]
        public int StudentId {get;set;} 

        
        /// <summary>
        /// StudentId above is a non-nullable int, so every row carries a student number even when
        /// the grade, class or project links are null. StudentName and StudentNo are strings, so
        /// StudentNo can keep any leading zeros.
        /// </summary>
        [Display(Name = "StudentName")]
        [Comment("学生名称")]
        public string StudentName {get;set;} 

        /// <example>1</example>
        
        [Display(Name = "Sex")]
        [Comment("性别(1男2女)")]
        public double? Sex {get;set;} 

        /// <example>1</example>
        
        [Display(Name = "StudentNo")]
        [Comment("学号")]
        public string StudentNo {get;set;} 

        /// <example>1</example>
        [Display(Name = "Achievement")]
        [Comment("标准成绩")]
        public int? Achievement { get; set; }

        /// <example>1</example>
        [Display(Name = "OriginalAchievement")]
        [Comment("原始标准成绩（被格式化小数点之前的）")]
        public int? OriginalAchievement { get; set; }
        /// <example>1</example>
        [Display(Name = "Achievement2")]
        [Comment("标准成绩2")]
        public int? Achievement2 { get; set; }

        /// <example>1</example>
        [Display(Name = "OriginalAchievement2")]
        [Comment("原始标准成绩2（被格式化小数点之前的）")]
        public int? OriginalAchievement2 { get; set; }
        /// <example>1</example>
        
        [Display(Name = "Score")]
        [Comment("得分")]
        public double Score {get;set;} 

        /// <example>1</example>
        
        [Display(Name = "PlusesScore")]
        [Comment("加分项得分")]
        public double? PlusesScore {get;set;} 

        /// <example>1</example>
        
        [Display(Name = "Rating")]
        [Comment("评分等级")]
        public int? Rating {get;set;} 

        /// <example>1</example>
        
        [Display(Name = "RankingInGender")]
        [Comment("男生或女生排名")]
        public int? RankingInGender {get;set;} 

        /// <example>1</example>
        
        [Display(Name = "Ranking")]
        [Comment("全体排名")]
        public int? Ranking {get;set;} 

        /// <example>1</example>
        
        [Display(Name = "家长消息发送标识")]
        [Comment("家长消息发送标识")]
        public int? FamilySendFlag {get;set;} 


        
        /// <summary>
        /// Completed is a nullable bool with three states: true, false, and null where completion
        /// was never recorded. StartTime, CreateTime and UpdateTime further down are strings, so
        /// the database does no date validation or date ordering on them.
        /// </summary>
        [Display(Name = "是否已经完成")]
        [Comment("是否已经完成")]
        public bool? Completed {get;set;}

        /// <example>1</example>

        [Display(Name = "实际完成的数量（圈数")]
        [Comment("实际完成的数量（圈数）")]
        public int? QuantityCompleted { get; set; }
        /// <example>1</example>
        [Display(Name = "报表显示")]
        [Comment("报表显示")]
        public int? ModelType {get;set;}

        /// <example>1</example>
        [Display(Name = "开始时间")]
        [Comment("开始时间")]
        public string StartTime { get; set; }
        /// <example>1</example>
        [Display(Name = "教师")]
        [Comment("教师")]
        public string Teacher { get; set; }
        
        /// <example>1</example>
        [Display(Name = "创建时间")]
        [Comment("创建时间")]
        public string CreateTime { get; set; }
        /// <example>1</example>
        [Display(Name = "创建人")]
        [Comment("创建人")]
        public string CreateBy { get; set; }
        /// <example>1</example>
        [Display(Name = "修改时间")]
        [Comment("修改时间")]
        public string UpdateTime { get; set; }
        /// <example>1</example>
        [Display(Name = "修改人")]
        [Comment("修改人")]
        public string UpdateBy { get; set; }
        /// <summary>
        /// By EF Core naming convention this is the foreign key for the XW_SportsTestData
        /// navigation below. Because it is a non-nullable int, the relationship is required and
        /// each row must reference an existing test-data record.
        /// </summary>
        public int XW_SportsTestDataId { get; set; }
        /// <summary>
        /// The navigation stays null unless the query loads it or the caller sets it. The error,
        /// loss, timing and improvement fields after it start at 0, not null, on newly built
        /// objects, so a new row stores zeros unless the caller sets nulls on purpose.
        /// </summary>
        public XW_SportsTestData XW_SportsTestData { get; set; } = null;

        /// <example>1</example>
        [Display(Name = "ErrorCount")]
        [Comment("失误总次数")]
        public int? ErrorCount { get; set; } = 0; 

        /// <example>1</example>
        [Display(Name = "ErrorTime")]
        [Comment("失误总耗时")]
        public int? ErrorTime { get; set; } = 0;

        /// <example>1</example>
        [Display(Name = "AvgTime")]
        [Comment("平均耗时")]
        public int? AvgTime { get; set; } = 0;

        /// <example>1</example>
        [Display(Name = "MedianTime")]
        [Comment("有效平均值(中位数)")]
        public int? MedianTime { get; set; } = 0;


        /// <example>1</example>
        public int Times { get; set; }

        /// <example>1</example>
        public string VideoRecord { get; set; } = null;



        /// <example>1</example>
        [Display(Name = "LossesCount1")]
        [Comment("失误损失次数")]
        public int? LossesCount1 { get; set; } = 0;

        /// <example>1</example>
        [Display(Name = "LossesCount2")]
        [Comment("甩绳速度偏慢损失次数")]
        public int? LossesCount2 { get; set; } = 0;

        /// <example>1</example>
        [Display(Name = "LossesCount3")]
        [Comment("进入状态过慢损失次数")]
        public int? LossesCount3 { get; set; } = 0;

        /// <example>1</example>
        [Display(Name = "HigherScore")]
        [Comment("高一档分数段")]
        public int? HigherScore { get; set; } = 0;

        /// <example>1</example>
        [Display(Name = "进入状态耗时")]
        [Comment("进入状态耗时")]
        public int? IntoStateTime { get; set; } = 0;

        /// <example>1</example>
        [Display(Name = "次数提升空间")]
        [Comment("次数提升空间")]
        public int? ImproveCount { get; set; } = 0;

        /// <example>0.0</example>
        [Display(Name = "分数提升空间")]
        [Comment("分数提升空间")]
        public double? ImproveScore { get; set; } = 0.0;


        /// <summary>
        /// 违规动作集合
        /// </summary>
        public List<XW_TrainViolationsBO> TrainViolationsBO { get; set; } = new List<XW_TrainViolationsBO>();



    }
}
