/*
 * Scoring table of the national student fitness standard. Each row covers one test category, grade
 * and sex, and a result is scored by the row whose half-open range contains it.
 */
namespace AlneLio.Api.SmartSportsEntitys;

/// <summary>
/// 国家学生体质健康标准：MinValue &lt;= 成绩 &lt; MaxValue 得 Score 分、Rank 等级
/// </summary>
[Table("N_HealthStandards")]
public class N_HealthStandards
{
    [Key]
    [Display(Description = "主键Id")]
    [Comment("Id")]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    [Display(Name = "类别名称")]
    [Comment("类别名称")]
    [Column(TypeName = "nvarchar(100)")]
    public string CategoryEnum { get; set; }

    [Display(Name = "年级Id")]
    [Comment("年级Id")]
    [Column(TypeName = "int")]
    public int GradeId { get; set; }

    [Display(Name = "性别")]
    [Comment("性别")]
    [Column(TypeName = "int")]
    public int Sex { get; set; }

    /// <summary>
    /// Example: rows with MinValue 7.5, MaxValue 8.0 and MinValue 8.0, MaxValue 8.5 score a result
    /// of 7.8 by the first row, while exactly 8.0 falls in the second row because MaxValue is
    /// exclusive.
    /// </summary>
    [Display(Name = "最小值")]
    [Comment("最小值")]
    [Column(TypeName = "float")]
    public float MinValue { get; set; }

    [Display(Name = "最大值")]
    [Comment("最大值")]
    [Column(TypeName = "float")]
    public float MaxValue { get; set; }

    [Display(Name = "得分")]
    [Comment("得分")]
    [Column(TypeName = "float")]
    public float Score { get; set; }

    [Display(Name = "等级")]
    [Comment("等级")]
    [Column(TypeName = "nvarchar(100)")]
    public string Rank { get; set; }
}
