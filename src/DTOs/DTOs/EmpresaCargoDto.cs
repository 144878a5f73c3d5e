/*
 * Read, create and update shapes for the link between an Empresa and a Cargo, each given by its
 * id.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.DTOs.DTOs
{
    public class ReadEmpresaCargoDto
    {
        public int IdEmpresaCargo { get; set; }
        public int IdEmpresa { get; set; }
        public int IdCargo { get; set; }
    }

    public class CreateEmpresaCargoDto
    {
        /// <summary>
        /// Both ids are int? so [Required] can work: an omitted id binds as null and fails
        /// validation instead of quietly becoming 0.
        /// </summary>
        [Required] public int? IdEmpresa { get; set; }
        [Required] public int? IdCargo { get; set; }
    }

    public class UpdateEmpresaCargoDto
    {
        [Required] public int? IdEmpresa { get; set; }
        [Required] public int? IdCargo { get; set; }
    }
}
