using Newtonsoft.Json;

namespace AlneLio.Api.SmartSportsEntitys;

/// <summary>
/// 登录用户表
/// </summary>
[Table("Sys_User")]
public  class Sys_User
{
    /// <summary>
    /// 帐号
    /// </summary>
    [Display(Name = "帐号")]
    [Required(AllowEmptyStrings = false)]
    [Editable(true), MaxLength(100), Column(TypeName = "nvarchar(100)")]
    public string UserName { get; set; }

    /// <summary>
    /// 主键Id
    /// </summary>
    [Key]
    [Display(Name = "User_Id")]
    [Column(TypeName = "int")]
    [Required(AllowEmptyStrings = false)]
    public int User_Id { get; set; }

    /// <summary>
    /// 性别
    /// </summary>
    [Display(Name = "性别")]
    [Column(TypeName = "int")]
    [Editable(true)]
    public int Gender { get; set; }

    /// <summary>
    /// 头像
    /// </summary>
    [Display(Name = "头像")]
    [Editable(true), MaxLength(500), Column(TypeName = "nvarchar(500)")]
    public string HeadImageUrl { get; set; }

    /// <summary>
    /// 部门Id
    /// </summary>
    [Display(Name = "不用")]
    [Column(TypeName = "int")]
    public int? Dept_Id { get; set; }

    /// <summary>
    /// 部门名称
    /// </summary>
    [Display(Name = "不用")]
    [Editable(true), MaxLength(150), Column(TypeName = "nvarchar(150)")]
    public string DeptName { get; set; }

    /// <summary>
    /// 角色Id
    /// </summary>
    [Display(Name = "角色")]
    [Required(AllowEmptyStrings = false)]
    [Column(TypeName = "int")]
    [Editable(true)]
    public int Role_Id { get; set; }

    /// <summary>
    /// 角色名
    /// </summary>
    [Display(Name = "不用")]
    [Editable(true), MaxLength(200), Column(TypeName = "nvarchar(200)")]
    public string RoleName { get; set; }

    /// <summary>
    /// Token
    /// </summary>
    [Display(Name = "Token")]
    [Editable(true), MaxLength(500), Column(TypeName = "nvarchar(500)")]
    public string Token { get; set; }

    /// <summary>
    /// 类型
    /// </summary>
    [Display(Name = "类型")]
    [Column(TypeName = "int")]
    [Editable(true)]
    public int? AppType { get; set; }

    /// <summary>
    /// 姓名
    /// </summary>
    [Display(Name = "姓名")]
    [Editable(true), MaxLength(20), Column(TypeName = "nvarchar(20)")]
    public string UserTrueName { get; set; }

    /// <summary>
    /// 学校编号
    /// </summary>
    [Display(Name = "学校编号")]
    [Editable(true), MaxLength(100), Column(TypeName = "nvarchar(100)")]
    public string SchoolCode { get; set; }

    /// <summary>
    /// 学校名称
    /// </summary>
    [Display(Name = "学校名称")]
    [Editable(true), MaxLength(20), Column(TypeName = "nvarchar(100)")]
    public string SchoolName { get; set; }

    /// <summary>
    /// 密码
    /// </summary>
    [Display(Name = "密码")]
    [MaxLength(200), Column(TypeName = "nvarchar(200)")]
    [JsonIgnore]
    public string UserPwd { get; set; }

    /// <summary>
    /// 注册时间
    /// </summary>
    [Display(Name = "注册时间")]
    [Column(TypeName = "datetime")]
    public DateTime? CreateDate { get; set; }

    /// <summary>
    /// 手机号
    /// </summary>
    [Display(Name = "手机号")]
    [MaxLength(11), Column(TypeName = "nvarchar(11)")]
    public string PhoneNo { get; set; }

    /// <summary>
    /// CreateID
    /// </summary>
    [Display(Name = "CreateID")]
    [Column(TypeName = "int")]
    public int? CreateID { get; set; }

    /// <summary>
    /// 创建人
    /// </summary>
    [Display(Name = "创建人")]
    [MaxLength(200), Column(TypeName = "nvarchar(200)")]
    public string Creator { get; set; }

    /// <summary>
    /// 是否可用
    /// </summary>
    [Display(Name = "是否可用")]
    [Required(AllowEmptyStrings = false)]
    [Column(TypeName = "int")]
    [Editable(true)]
    public int Enable { get; set; }

    /// <summary>
    /// ModifyID
    /// </summary>
    [Display(Name = "ModifyID")]
    [Column(TypeName = "int")]
    public int? ModifyID { get; set; }

    /// <summary>
    /// 修改人
    /// </summary>
    [Display(Name = "修改人")]
    [MaxLength(200), Column(TypeName = "nvarchar(200)")]
    public string Modifier { get; set; }
    

    /// <summary>
    /// 修改时间
    /// </summary>
    [Display(Name = "修改时间")]
    [Column(TypeName = "datetime")]
    public DateTime? ModifyDate { get; set; }

    /// <summary>
    /// 审核时间
    /// </summary>
    [Display(Name = "审核时间")]
    [Column(TypeName = "datetime")]
    public DateTime? AuditDate { get; set; }

    /// <summary>
    /// 最后登陆时间
    /// </summary>
    [Display(Name = "最后登陆时间")]
    [Column(TypeName = "datetime")]
    public DateTime? LastLoginDate { get; set; }

    /// <summary>
    /// 最后密码修改时间
    /// </summary>
    [Display(Name = "最后密码修改时间")]
    [Column(TypeName = "datetime")]
    public DateTime? LastModifyPwdDate { get; set; }


    /// <summary>
    /// 地址
    /// </summary>
    [Display(Name = "地址")]
    [Editable(true), MaxLength(200), Column(TypeName = "nvarchar(200)")]
    public string Address { get; set; }

    /// <summary>
    /// Email
    /// </summary>
    [Display(Name = "Email")]
    [Editable(true), MaxLength(100), Column(TypeName = "nvarchar(100)")]
    public string Email { get; set; }

    /// <summary>
    /// 备注
    /// </summary>
    [Display(Name = "备注")]
    [Editable(true), MaxLength(200), Column(TypeName = "nvarchar(200)")]
    public string Remark { get; set; }
}
