/*
 * School table with an identity Id and an up-to-100-character SchoolCode, the same kind of code
 * that SportsTestDataDto carries for each cached result.
 */
namespace AlneLio.Api.SmartSportsEntitys;

/// <summary>
/// 学校表，Id 即机构ID（OrgId）
/// </summary>
[Table("S_School")]
public class S_School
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
}
