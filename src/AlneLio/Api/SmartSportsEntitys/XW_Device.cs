/*
 * Training device record whose four columns match DeviceInfoDto one-to-one, so AutoMapper copies
 * every column and a device learns its OrgId from its serial number.
 */
namespace AlneLio.Api.SmartSportsEntitys;

/// <summary>
/// 训练设备
/// </summary>
[Table("XW_Device")]
public class XW_Device
{
    [Key]
    [Display(Description = "主键Id")]
    [Comment("Id")]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    [Display(Name = "设备序列号")]
    [Comment("设备序列号")]
    [Column(TypeName = "nvarchar(100)")]
    public string DeviceSerial { get; set; }

    [Display(Name = "设备名称")]
    [Comment("设备名称")]
    [Column(TypeName = "nvarchar(100)")]
    public string DeviceName { get; set; }

    [Display(Name = "学校ID")]
    [Comment("学校ID")]
    [Column(TypeName = "int")]
    public int OrgId { get; set; }
}
