/*
 * Holds one class of a school, mapped to the table S_Class. It is tied to its school by SchoolCode
 * and to its grade by GradeId, with GradeName copied beside the id.
 */
namespace AlneLio.Api.SmartSportsEntitys;

/// <summary>
/// 班级集合
/// </summary>
[Table("S_Class")]
public class S_Class
{
    [Key]
    [Display(Description = "主键Id")]
    [Comment("Id")]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }
    [Display(Name = "学校编号")]
    [Comment("学校编号")]
    [Column(TypeName = "nvarchar(100)")]
    public string SchoolCode { get; set; }

    [Display(Name = "年级Id")]
    [Comment("年级Id")]
    [Column(TypeName = "int")]
    public int GradeId { get; set; }

    [Display(Name = "年级名称")]
    [Comment("年级名称")]
    [Column(TypeName = "nvarchar(100)")]
    public string GradeName { get; set; }
    
    /// <summary>
    /// This is the only field that tells classes of the same grade apart, apart from Id.
    /// </summary>
    [Display(Name = "班级名称")]
    [Comment("班级名称")]
    [Column(TypeName = "nvarchar(100)")]
    public string ClassName { get; set; }
}
