/*
 * Read, create and update shapes for a Departamento. Create and update hold only Descricao, which
 * [Required] rejects when it is null or empty.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.DTOs.DTOs
{
    public class ReadDepartamentoDto
    {
        public int IdDepartamento { get; set; }
        public string Descricao { get; set; }
    }

    public class CreateDepartamentoDto
    {
        [Required] public string Descricao { get; set; }
    }

    public class UpdateDepartamentoDto
    {
        [Required] public string Descricao { get; set; }
    }
}
