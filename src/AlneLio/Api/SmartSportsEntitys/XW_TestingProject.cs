/*
 * Maps rows of the XW_TestingProject table for Entity Framework Core. Each row ties an OrgId to a
 * ProjectId and stores the project's name, its category in two forms and two bit flags, IsOpen and
 * IsShow. All integer and flag columns are non-nullable.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace AlneLio.Api.SmartSportsEntitys;

[Table("XW_TestingProject")]
public class XW_TestingProject
{

      [Key]
      [Display(Description = "主键Id")]
      [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
      [CommentAttribute("Id")]
      public int Id { get; set; }

      [Display(Name = "OrgId")]
      [Column(TypeName = "int")]
      [CommentAttribute("OrgId")]
      public int OrgId { get; set; }

      [Display(Name = "ProjectId")]
      [Column(TypeName = "int")]
      [CommentAttribute("ProjectId")]
      public int ProjectId { get; set; }

      [Display(Name = "名称")]
      [Column(TypeName = "nvarchar(100)")]
      [CommentAttribute("名称")]
      public string ProjectName { get; set; }

      [Display(Name = "枚举")]
      [Column(TypeName = "nvarchar(100)")]
      [CommentAttribute("枚举")]
      public string CategoryEnum { get; set; }

      /// <summary>
      /// CategoryValue shares the 枚举 label with CategoryEnum but is stored as an int, so the
      /// category appears in each row as both a string and a number, and nothing here keeps the two
      /// consistent.
      /// </summary>
      [Display(Name = "枚举")]
      [Column(TypeName = "int")]
      [CommentAttribute("枚举")]
      public int CategoryValue { get; set; }

      /// <summary>
      /// IsOpen and IsShow are non-nullable bools mapped to bit columns, so a row stores false for
      /// any flag that was never set.
      /// </summary>
      [Display(Name = "IsOpen")]
      [Column(TypeName = "bit")]
      [CommentAttribute("IsOpen")]
      public bool IsOpen { get; set; }

      [Display(Name = "IsShow")]
      [Column(TypeName = "bit")]
      [CommentAttribute("IsShow")]
      public bool IsShow { get; set; }

}
