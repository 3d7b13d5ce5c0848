/*
 * Maps one student registered for exams to the S_Student table for Entity Framework Core. Each row
 * holds a database-generated key, school and class identifiers, roll numbers, the codes of the
 * heart-rate, rope-skipping and running devices assigned to the student, training totals, personal
 * and parent details, and creator and modifier audit fields. Every column's SQL type is fixed
 * through [Column(TypeName)], so migrations use these types instead of EF defaults. Each
 * property's Chinese label appears both as its display name and as its EF Core column comment.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace AlneLio.Api.SmartSportsEntitys;

/// <summary>
/// 报考考试学生表
/// </summary>
[Table("S_Student")]
public class S_Student
{

      /// <summary>
      /// The database assigns Id on insert because of the Identity option, so a new entity is added
      /// with Id left at 0 and holds the generated value once SaveChanges completes.
      /// </summary>
      [Key]
      [Display(Description = "主键Id")]
      [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
      [CommentAttribute("Id")]
      public int Id { get; set; }

      [Display(Name = "学校编号")]
      [Column(TypeName = "nvarchar(100)")]
      [CommentAttribute("学校编号")]
      public string SchoolCode { get; set; }

      /// <summary>
      /// ClassId and ClassName are separate nullable columns with no navigation property or foreign
      /// key declared here, so any link between them is kept only by the code that writes them.
      /// </summary>
      [Display(Name = "班级Id")]
      [Column(TypeName = "int")]
      [CommentAttribute("班级Id")]
      public int? ClassId { get; set; }

      [Display(Name = "班级名称")]
      [Column(TypeName = "nvarchar(100)")]
      [CommentAttribute("班级名称")]
      public string ClassName { get; set; }

      [Display(Name = "学生学号")]
      [Column(TypeName = "nvarchar(100)")]
      [CommentAttribute("学生学号")]
      public string StudentNo { get; set; }

      [Display(Name = "学籍号")]
      [Column(TypeName = "nvarchar(100)")]
      [CommentAttribute("学籍号")]
      public string SchoolRollNo { get; set; }

      [Display(Name = "地方学籍号")]
      [Column(TypeName = "nvarchar(100)")]
      [CommentAttribute("地方学籍号")]
      public string PlaceSchoolRollNo { get; set; }

      /// <summary>
      /// The three heart-rate device codes, the two rope-skip codes and the run chip number are
      /// independent strings of up to 100 characters, and none of them carries a [Required]
      /// attribute.
      /// </summary>
      [Display(Name = "心率设备正面编号")]
      [Column(TypeName = "nvarchar(100)")]
      [CommentAttribute("心率设备正面编号")]
      public string HeartRateFrontNo { get; set; }

      [Display(Name = "心率设备ID")]
      [Column(TypeName = "nvarchar(100)")]
      [CommentAttribute("心率设备ID")]
      public string HeartRateId { get; set; }

      [Display(Name = "心率设备二维码编号")]
      [Column(TypeName = "nvarchar(100)")]
      [CommentAttribute("心率设备二维码编号")]
      public string HeartRateQRCode { get; set; }

      [Display(Name = "跳绳编号")]
      [Column(TypeName = "nvarchar(100)")]
      [CommentAttribute("跳绳编号")]
      public string RopeSkipQRCode { get; set; }

      [Display(Name = "跳绳二维码编号")]
      [Column(TypeName = "nvarchar(100)")]
      [CommentAttribute("跳绳二维码编号")]
      public string RopeSkipNo { get; set; }

      [Display(Name = "中长跑芯片编号")]
      [Column(TypeName = "nvarchar(100)")]
      [CommentAttribute("中长跑芯片编号")]
      public string RunChipNo { get; set; }

      /// <summary>
      /// Both training totals are nullable, so a student with no recorded training can hold null
      /// rather than 0.
      /// </summary>
      [Display(Name = "训练时长")]
      [Column(TypeName = "float")]
      [CommentAttribute("训练时长")]
      public float? TotalTrainTime { get; set; }

      [Display(Name = "训练次数")]
      [Column(TypeName = "int")]
      [CommentAttribute("训练次数")]
      public int? TotalTrainNumber { get; set; }

      [Display(Name = "身份证")]
      [Column(TypeName = "nvarchar(50)")]
      [CommentAttribute("身份证")]
      public string IDCard { get; set; }

      [Display(Name = "学生名族")]
      [Column(TypeName = "nvarchar(50)")]
      [CommentAttribute("学生名族")]
      public string StudentNation { get; set; }

      [Display(Name = "学生名称")]
      [Column(TypeName = "nvarchar(100)")]
      [CommentAttribute("学生名称")]
      public string StudentName { get; set; }

      /// <summary>
      /// Age and Sex are non-nullable ints, so their columns are NOT NULL and an entity saved
      /// without setting them stores 0.
      /// </summary>
      [Display(Name = "年龄")]
      [Column(TypeName = "int")]
      [CommentAttribute("年龄")]
      public int Age { get; set; }

      [Display(Name = "性别")]
      [Column(TypeName = "int")]
      [CommentAttribute("性别")]
      public int Sex { get; set; }

      [Display(Name = "学生照片")]
      [Column(TypeName = "nvarchar(2000)")]
      [CommentAttribute("学生照片")]
      public string Photo { get; set; }

      [Display(Name = "民族")]
      [Column(TypeName = "nvarchar(20)")]
      [CommentAttribute("民族")]
      public string Nation { get; set; }

      [Display(Name = "家庭住址")]
      [Column(TypeName = "nvarchar(200)")]
      [CommentAttribute("家庭住址")]
      public string HomeAddress { get; set; }

      [Display(Name = "状态")]
      [Column(TypeName = "int")]
      [CommentAttribute("状态")]
      public int? StudentStatus { get; set; }

      [Display(Name = "出生日期")]
      [Column(TypeName = "datetime")]
      [CommentAttribute("出生日期")]
      public DateTime? Birthday { get; set; }

      [Display(Name = "家长姓名")]
      [Column(TypeName = "nvarchar(20)")]
      [CommentAttribute("家长姓名")]
      public string ParentName { get; set; }

      [Display(Name = "家长联系方式")]
      [Column(TypeName = "nvarchar(20)")]
      [CommentAttribute("家长联系方式")]
      public string ParentPhoneNo { get; set; }

      [Display(Name = "小程序密码")]
      [Column(TypeName = "nvarchar(100)")]
      [CommentAttribute("小程序密码")]
      public string AppletPwd { get; set; }

      /// <summary>
      /// Remarks is the only property mapped to the text column type rather than a sized nvarchar.
      /// </summary>
      [Display(Name = "备注")]
      [Column(TypeName = "text")]
      [CommentAttribute("备注")]
      public string Remarks { get; set; }

      /// <summary>
      /// Creator, Modifier and both dates are nullable, and this class sets none of them, so
      /// filling them on insert and update is left to the code that saves the entity.
      /// </summary>
      [Display(Name = "创建人")]
      [Column(TypeName = "int")]
      [CommentAttribute("创建人")]
      public int? Creator { get; set; }

      /// <summary>
      /// Among these properties only CreateDate carries [Editable(true)], the DataAnnotations
      /// marker that allows the field to be edited.
      /// </summary>
      [Display(Name = "创建时间")]
      [Column(TypeName = "datetime")]
      [CommentAttribute("创建时间")]
	  [Editable(true)]
      public DateTime? CreateDate { get; set; }

      [Display(Name = "修改人")]
      [Column(TypeName = "int")]
      [CommentAttribute("修改人")]
      public int? Modifier { get; set; }

      [Display(Name = "修改时间")]
      [Column(TypeName = "datetime")]
      [CommentAttribute("修改时间")]
      public DateTime? ModifyDate { get; set; }

}
