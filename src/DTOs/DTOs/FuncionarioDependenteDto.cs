/*
 * Read, create and update shapes for a Funcionario's dependent. The write shapes require the
 * employee id, the dependent type and Nome.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.DTOs.DTOs
{
    public class ReadFuncionarioDependenteDto
    {
        public int IdDependente { get; set; }
        public int IdFuncionario { get; set; }
        public int IdDependenteTipo { get; set; }
        public string Nome { get; set; }
        public DateTime? DataNascimento { get; set; }
    }

    public class CreateFuncionarioDependenteDto
    {
        [Required] public int? IdFuncionario { get; set; }
        /// <summary>
        /// Takes an IdDependenteTipo as listed by ReadFuncionarioDependenteTipoDto. Being int?, an
        /// omitted value fails [Required] instead of binding as 0.
        /// </summary>
        [Required] public int? IdDependenteTipo { get; set; }
        [Required] public string Nome { get; set; }
        /// <summary>
        /// Optional: DataNascimento may stay null on both create and update.
        /// </summary>
        public DateTime? DataNascimento { get; set; }
    }

    public class UpdateFuncionarioDependenteDto
    {
        [Required] public int? IdFuncionario { get; set; }
        [Required] public int? IdDependenteTipo { get; set; }
        [Required] public string Nome { get; set; }
        public DateTime? DataNascimento { get; set; }
    }
}
