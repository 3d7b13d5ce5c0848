/*
 * Maps rows of the XW_ProjectMode table for Entity Framework Core. Each row pairs a non-nullable
 * integer ProjectKind with a name and a CategoryEnum string of up to 100 characters, under a
 * database-generated Id.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace AlneLio.Api.SmartSportsEntitys;

[Table("XW_ProjectMode")]
public class XW_ProjectMode
{

      [Key]
      [Display(Description = "主键Id")]
      [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
      [CommentAttribute("Id")]
      public int Id { get; set; }

      [Display(Name = "ProjectKind")]
      [Column(TypeName = "int")]
      [CommentAttribute("ProjectKind")]
      public int ProjectKind { get; set; }

      [Display(Name = "名称")]
      [Column(TypeName = "nvarchar(100)")]
      [CommentAttribute("名称")]
      public string Name { get; set; }

      [Display(Name = "枚举")]
      [Column(TypeName = "nvarchar(100)")]
      [CommentAttribute("枚举")]
      public string CategoryEnum { get; set; }

}
