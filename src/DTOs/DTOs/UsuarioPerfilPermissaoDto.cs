/*
 * Read, create and update shapes for the link between a profile and a Permissao. Both ids are
 * required on every write.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.DTOs.DTOs
{
    public class ReadUsuarioPerfilPermissaoDto
    {
        public int IdUsuarioPerfilPermissao { get; set; }
        public int IdPerfil { get; set; }
        public int IdPermissao { get; set; }
    }

    public class CreateUsuarioPerfilPermissaoDto
    {
        /// <summary>
        /// Declared as int? so an omitted id fails [Required] instead of binding as 0.
        /// </summary>
        [Required] public int? IdPerfil { get; set; }
        [Required] public int? IdPermissao { get; set; }
    }

    public class UpdateUsuarioPerfilPermissaoDto
    {
        [Required] public int? IdPerfil { get; set; }
        [Required] public int? IdPermissao { get; set; }
    }
}
