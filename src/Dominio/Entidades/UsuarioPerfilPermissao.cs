/*
 * Entity linking a profile id to a permission id, keyed by its own integer identity column.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.Dominio.Entidades
{
    public class UsuarioPerfilPermissao
    {
        [Key]
        public int IdUsuarioPerfilPermissao { get; set; }
        public int IdPerfil { get; set; }
        public int IdPermissao { get; set; }
    }
}
