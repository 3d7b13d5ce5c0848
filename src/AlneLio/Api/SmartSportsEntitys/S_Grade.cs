/*
 * Grade table. Each row is a grade within one school year and term, so the same GradeName can
 * appear on several rows with different Ids.
 */
namespace AlneLio.Api.SmartSportsEntitys;

/// <summary>
/// 年级表
/// </summary>
[Table("S_Grade")]
public class S_Grade
{
    [Key]
    [Display(Description = "主键Id")]
    [Comment("Id")]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    [Display(Name = "年级名称")]
    [Comment("年级名称")]
    [Column(TypeName = "nvarchar(100)")]
    public string GradeName { get; set; }

    /// <summary>
    /// Year is a string of up to 20 characters, while SemesterDto.Year is an int, so comparing them
    /// needs a conversion.
    /// </summary>
    [Display(Name = "学年")]
    [Comment("学年")]
    [Column(TypeName = "nvarchar(20)")]
    public string Year { get; set; }

    [Display(Name = "学期")]
    [Comment("学期")]
    [Column(TypeName = "int")]
    public int Semester { get; set; }
}
