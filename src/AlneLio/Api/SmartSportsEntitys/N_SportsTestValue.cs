/*
 * Holds one student's result in a sports quality test and maps it to the table N_SportsTestValue.
 * The class has no methods and no navigation properties. It copies the teacher, grade and class
 * names next to their ids, so a row can be read without other tables. Nothing in this class keeps
 * those copies in step with their source records. Each category and each rank is stored twice, as
 * an int code and as a name string. The year and the semester are stored as their own columns.
 */
using VOL.Entity.Enum;
using AlneLio.Commons.Dto.Open;

namespace AlneLio.Api.SmartSportsEntitys;

/// <summary>
/// 运动素质测试 学生成绩
/// </summary>
[Table("N_SportsTestValue")]
public class N_SportsTestValue
{
    /// <summary>
    /// The database assigns this identity value on insert, so new rows are added with Id left at 0
    /// and the generated key is read back.
    /// </summary>
    [Key]
    [Display(Description = "主键Id")]
    [Comment("Id")]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    /// <summary>
    /// Plain text school code, stored with no foreign key declared in this class.
    /// </summary>
    [Display(Name = "学校编号")]
    [Comment("学校编号")]
    [Column(TypeName = "nvarchar(100)")]
    public string SchoolCode { get; set; }

    /// <summary>
    /// Stored as a plain int alongside TeacherName; an unset value is saved as 0.
    /// </summary>
    [Display(Name = "老师Id")]
    [Comment("老师Id")]
    [Column(TypeName = "int")]
    public int TeacherId { get; set; }

    /// <summary>
    /// Copy of the teacher's name, kept beside TeacherId rather than looked up.
    /// </summary>
    [Display(Name = "老师名称")]
    [Comment("老师名称")]
    [Column(TypeName = "nvarchar(100)")]
    public string TeacherName { get; set; }

    /// <summary>
    /// Grade id, paired with the GradeName copy below.
    /// </summary>
    [Display(Name = "年级Id")]
    [Comment("年级Id")]
    [Column(TypeName = "int")]
    public int GradeId { get; set; }

    /// <summary>
    /// Copy of the grade name, which can drift from the grade record it came from.
    /// </summary>
    [Display(Name = "年级名称")]
    [Comment("年级名称")]
    [Column(TypeName = "nvarchar(100)")]
    public string GradeName { get; set; }

    /// <summary>
    /// Class id, paired with the ClassName copy below.
    /// </summary>
    [Display(Name = "班级Id")]
    [Comment("班级Id")]
    [Column(TypeName = "int")]
    public int ClassId { get; set; }

    /// <summary>
    /// Copy of the class name, stored beside ClassId in the same way as the grade.
    /// </summary>
    [Display(Name = "班级名称")]
    [Comment("班级名称")]
    [Column(TypeName = "nvarchar(100)")]
    public string ClassName { get; set; }

    /// <summary>
    /// 学生学号
    /// </summary>
    [Display(Name = "学生学号")]
    [Comment("学生学号")]
    [Column(TypeName = "nvarchar(100)")]
    public string StudentNo { get; set; }

    /// <summary>
    /// 学生名称
    /// </summary>
    [Display(Name = "学生名称")]
    [Comment("学生名称")]
    [Column(TypeName = "nvarchar(100)")]
    public string StudentName { get; set; }

    /// <summary>
    /// 性别
    /// </summary>
    [Display(Name = "性别")]
    [Comment("性别")]
    [Column(TypeName = "int")]
    public int Sex { get; set; }


    /// <summary>
    /// 类别枚举值
    /// </summary>
    [Display(Name = "类别枚举值")]
    [Comment("类别枚举值")]
    [Column(TypeName = "int")]
    public int CategoryValue { get; set; }

    /// <summary>
    /// 类别名称
    /// </summary>
    [Display(Name = "类别名称")]
    [Comment("类别名称")]
    [Column(TypeName = "nvarchar(100)")]
    public string CategoryEnum { get; set; }

    /// <summary>
    /// 结果
    /// </summary>
    [Display(Name = "测试结果")]
    [Comment("测试结果")]
    [Column(TypeName = "float")]
    public float Value { get; set; }

    /// <summary>
    /// 运动时长
    /// </summary>
    [Display(Name = "运动时长/分钟")]
    [Comment("运动时长/分钟")]
    [Column(TypeName = "int")]
    public int MotionDuration { get; set; }

    /// <summary>
    /// 运动消耗
    /// </summary>
    [Display(Name = "运动消耗")]
    [Comment("运动消耗")]
    [Column(TypeName = "int")]
    public int Consumption { get; set; }

    /// <summary>
    /// 运动强度
    /// </summary>
    [Display(Name = "运动强度")]
    [Comment("运动强度")]
    [Column(TypeName = "int")]
    public int Strength { get; set; }

    /// <summary>
    /// 分数
    /// </summary>
    [Display(Name = "得分")]
    [Comment("得分")]
    [Column(TypeName = "float")]
    public float Score { get; set; }

    /// <summary>
    /// 附加分
    /// </summary>
    [Display(Name = "附加分")]
    [Comment("附加分")]
    [Column(TypeName = "float")]
    public float AdditionalScore { get; set; }

    /// <summary>
    /// 等级枚举
    /// </summary>
    [Display(Name = "训练成绩等级")]
    [Comment("训练成绩等级")]
    [Column(TypeName = "int")]
    public int RankEnum { get; set; }

    /// <summary>
    /// 等级
    /// </summary>
    [Display(Name = "等级")]
    [Comment("等级")]
    [Column(TypeName = "nvarchar(100)")]
    public string Rank { get; set; }

    /// <summary>
    /// 班级排名
    /// </summary>
    [Display(Name = "班级排名")]
    [Comment("班级排名")]
    [Column(TypeName = "int")]
    public int ClassRank { get; set; }

    /// <summary>
    /// 数据来源
    /// </summary>
    [Display(Name = "数据来源")]
    [Comment("数据来源")]
    [Column(TypeName = "int")]
    public DataSource DataSource { get; set; }
    /// <summary>
    /// 错误成绩
    /// </summary>
    [Display(Name = "错误成绩")]
    [Comment("错误成绩")]
    [Column(TypeName = "float")]
    public Nullable<float> WrongResults { get; set; }

    /// <summary>
    /// 得分时间
    /// </summary>
    [Display(Name = "测试时间")]
    [Comment("测试时间")]
    [Column(TypeName = "datetime")]
    [Editable(true)]
    public DateTime ScoreTime { get; set; }

    /// <summary>
    /// Nullable, so a result may leave out the body measurement and store NULL rather than 0.
    /// </summary>
    [Display(Name = "身高")]
    [Comment("身高")]
    [Column(TypeName = "float")]
    public Nullable<float> Height { get; set; }

    /// <summary>
    /// Also nullable, and set apart from Height, so one can be present without the other.
    /// </summary>
    [Display(Name = "体重")]
    [Comment("体重")]
    [Column(TypeName = "float")]
    public Nullable<float> Weight { get; set; }

    /// <summary>
    /// 备注
    /// </summary>
    [Display(Name = "备注")]
    [Comment("备注")]
    [Column(TypeName = "text")]
    public string Remarks { get; set; }

    /// <summary>
    /// Stored as its own int rather than derived from ScoreTime, so Year and Semester together
    /// decide which term a result counts toward.
    /// </summary>
    [Display(Name = "当前年份")]
    [Comment("当前年份")]
    [Column(TypeName = "int")]
    public int Year { get; set; }
    /// <summary>
    /// 学期
    /// </summary>
    [Display(Name = "学期")]
    [Comment("学期")]
    [Column(TypeName = "int")]
    public SemesterEnum Semester { get; set; }

    /// <summary>
    /// An int here, whereas Sys_User stores Creator as a name string.
    /// </summary>
    [Display(Name = "创建人")]
    [Comment("创建人")]
    [Column(TypeName = "int")]
    public int Creator { get; set; }

    /// <summary>
    /// Not nullable, unlike ModifyDate below, so every row has a creation time.
    /// </summary>
    [Display(Name = "创建时间")]
    [Comment("创建时间")]
    [Column(TypeName = "datetime")]
    [Editable(true)]
    public DateTime CreateDate { get; set; }

    /// <summary>
    /// An int, like Creator; it holds 0 when never set.
    /// </summary>
    [Display(Name = "修改人")]
    [Comment("修改人")]
    [Column(TypeName = "int")]
    public int Modifier { get; set; }

    /// <summary>
    /// Stays NULL until a row is first modified.
    /// </summary>
    [Display(Name = "修改时间")]
    [Comment("修改时间")]
    [Column(TypeName = "datetime")]
    public System.Nullable<DateTime> ModifyDate { get; set; }

    /// <summary>
    /// Stored as a bit; a row left unset defaults to false.
    /// </summary>
    [Display(Name = "是否显示")]
    [Comment("是否显示")]
    [Column(TypeName = "bit")]
    [Editable(true)]
    public bool IsDisplay { get; set; }

}
