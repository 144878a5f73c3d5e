/*
 * Read, create and update shapes for a Cargo record. Create and update carry only Descricao, which
 * [Required] rejects when it is null or empty.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.DTOs.DTOs
{
    public class ReadCargoDto
    {
        public int IdCargo { get; set; }
        public string Descricao { get; set; }
    }

    public class CreateCargoDto
    {
        [Required] public string Descricao { get; set; }
    }

    public class UpdateCargoDto
    {
        [Required] public string Descricao { get; set; }
    }
}
