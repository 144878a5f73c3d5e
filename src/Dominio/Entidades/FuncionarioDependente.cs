/*
 * Entity for FuncionarioDependente: the key IdDependente, plain ids IdFuncionario and
 * IdDependenteTipo without navigations, a Nome and an optional DataNascimento.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.Dominio.Entidades
{
    public class FuncionarioDependente
    {
        [Key]
        public int IdDependente { get; set; }
        public int IdFuncionario { get; set; }
        public int IdDependenteTipo { get; set; }
        public string Nome { get; set; }
        public DateTime? DataNascimento { get; set; }
    }
}
