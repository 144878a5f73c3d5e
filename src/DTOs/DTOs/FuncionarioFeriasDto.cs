/*
 * Read, create and update shapes for a Funcionario's Ferias period. Every write shape requires the
 * employee id, DataInicio and DataFim.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.DTOs.DTOs
{
    public class ReadFuncionarioFeriasDto
    {
        public int IdFerias { get; set; }
        public int IdFuncionario { get; set; }
        /// <summary>
        /// Filled only when reading, since no write shape carries it.
        /// </summary>
        public string? NomeCompletoFuncionario { get; set; }
        public DateTime? DataInicio { get; set; }
        public DateTime? DataFim { get; set; }
    }

    public class CreateFuncionarioFeriasDto
    {
        [Required] public int? IdFuncionario { get; set; }
        [Required] public DateTime? DataInicio { get; set; }
        [Required] public DateTime? DataFim { get; set; }
    }

    public class UpdateFuncionarioFeriasDto
    {
        /// <summary>
        /// This update shape carries its own id, which the other update shapes do not. As a plain
        /// int it binds as 0 when the body leaves it out.
        /// </summary>
        public int IdFerias { get; set; }
        [Required] public int? IdFuncionario { get; set; }
        [Required] public DateTime? DataInicio { get; set; }
        [Required] public DateTime? DataFim { get; set; }
    }
}
