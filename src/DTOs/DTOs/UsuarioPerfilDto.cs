/*
 * Read, create and update shapes for a user profile. Writes carry only a required Descricao.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.DTOs.DTOs
{
    public class ReadUsuarioPerfilDto
    {
        public int IdPerfil { get; set; }
        public string Descricao { get; set; }
    }

    public class CreateUsuarioPerfilDto
    {
        [Required] public string Descricao { get; set; }
    }

    public class UpdateUsuarioPerfilDto
    {
        [Required] public string Descricao { get; set; }
    }
}
