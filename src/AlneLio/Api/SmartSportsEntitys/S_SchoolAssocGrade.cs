/*
 * Links a school code to a grade id, one row for each pairing, so one school can have many grades.
 * The class declares no uniqueness on the SchoolCode and GradeId pair and no names beside the ids.
 * It carries only audit columns besides the link.
 */
using VOL.Entity.Enum;

namespace AlneLio.Api.SmartSportsEntitys;

/// <summary>
/// 学校关联年级-一对多
/// </summary>
[Table("S_SchoolAssocGrade")]
public class S_SchoolAssocGrade
{
    /// <summary>
    /// The database generates this identity key on insert.
    /// </summary>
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

    [Display(Name = "创建人")]
    [Comment("创建人")]
    [Column(TypeName = "int")]
    public int Creator { get; set; }

    /// <summary>
    /// Nullable here, unlike in N_SportsTestValue, so a link row can be saved without a creation
    /// time.
    /// </summary>
    [Display(Name = "创建时间")]
    [Comment("创建时间")]
    [Column(TypeName = "datetime")]
    [Editable(true)]
    public Nullable<DateTime> CreateDate { get; set; }

    [Display(Name = "修改人")]
    [Comment("修改人")]
    [Column(TypeName = "int")]
    public int Modifier { get; set; }

    [Display(Name = "修改时间")]
    [Comment("修改时间")]
    [Column(TypeName = "datetime")]
    public System.Nullable<DateTime> ModifyDate { get; set; }
}
