/*
 * Read, create and update shapes for a Funcionario's Afastamento. The write shapes require the
 * employee id, DataInicio and Motivo, and leave DataFim optional.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.DTOs.DTOs
{
    public class ReadFuncionarioAfastamentoDto
    {
        public int IdAfastamento { get; set; }
        public int IdFuncionario { get; set; }
        /// <summary>
        /// Filled only when reading. No write shape has this field, so callers can't set the name
        /// through it.
        /// </summary>
        public string? NomeCompletoFuncionario { get; set; }
        public DateTime? DataInicio { get; set; }
        public DateTime? DataFim { get; set; }
        public string Motivo { get; set; }
    }

    public class CreateFuncionarioAfastamentoDto
    {
        [Required] public int? IdFuncionario { get; set; }
        [Required] public DateTime? DataInicio { get; set; }
        /// <summary>
        /// DataFim may be null. Only DataInicio is required, and nothing here compares the two
        /// dates.
        /// </summary>
        public DateTime? DataFim { get; set; }
        [Required] public string Motivo { get; set; }
    }

    public class UpdateFuncionarioAfastamentoDto
    {
        [Required] public int? IdFuncionario { get; set; }
        [Required] public DateTime? DataInicio { get; set; }
        public DateTime? DataFim { get; set; }
        [Required] public string Motivo { get; set; }
    }
}
