/*
 * Read, create and update shapes for a Funcionario's Experiencia record with its two limit dates.
 * The fourth shape, used by a dedicated Update overload of IFuncionarioExperienciaServico, changes
 * only IsEfetivado.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.DTOs.DTOs
{
    public class ReadFuncionarioExperienciaDto
    {
        public int IdExperiencia { get; set; }
        public int IdFuncionario { get; set; }
        /// <summary>
        /// Filled only when reading, since no write shape carries it.
        /// </summary>
        public string? NomeCompletoFuncionario { get; set; }
        public DateTime? DataInicio { get; set; }
        public DateTime? DataLimite01 { get; set; }
        public DateTime? DataLimite02 { get; set; }
        public bool IsEfetivado { get; set; }
    }

    public class CreateFuncionarioExperienciaDto
    {
        [Required] public int? IdFuncionario { get; set; }
        [Required] public DateTime? DataInicio { get; set; }
        /// <summary>
        /// All three dates are DateTime? with [Required], so each must be present. Nothing here
        /// checks that they come in order.
        /// </summary>
        [Required] public DateTime? DataLimite01 { get; set; }
        [Required] public DateTime? DataLimite02 { get; set; }
        /// <summary>
        /// Not required, so a create without it binds IsEfetivado as false.
        /// </summary>
        public bool IsEfetivado { get; set; }
    }

    public class UpdateFuncionarioExperienciaDto
    {
        [Required] public int? IdFuncionario { get; set; }
        [Required] public DateTime? DataInicio { get; set; }
        [Required] public DateTime? DataLimite01 { get; set; }
        [Required] public DateTime? DataLimite02 { get; set; }
        public bool IsEfetivado { get; set; }
    }

    /// <summary>
    /// Body for the second Update overload in IFuncionarioExperienciaServico, which changes only
    /// the effectivation flag.
    /// </summary>
    public class UpdateEfetivadoFuncionarioExperienciaDto
    {
        public bool IsEfetivado { get; set; }
    }
}
