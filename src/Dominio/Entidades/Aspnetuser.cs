/*
 * Entity mapped to the AspNetUsers table that exposes only Id, UserName, Email and a nullable
 * IdPerfil.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ValriRex.Foco.Backend.Dominio.Entidades
{
    [Table("AspNetUsers")]
    public class Aspnetuser
    {
        [Key]
        public int Id { get; set; }
        public string? UserName { get; set; }
        public string? Email { get; set; }
        public int? IdPerfil { get; set; }
    }
}
