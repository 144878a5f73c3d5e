/*
 * Entity for FuncionarioFerias keyed by IdFerias, with a required DataInicio and DataFim, and
 * linked to a Funcionario through IdFuncionario and the Funcionario navigation.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ValriRex.Foco.Backend.Dominio.Entidades
{
    public class FuncionarioFerias
    {
        [Key]
        public int IdFerias { get; set; }
        public int IdFuncionario { get; set; }
        public DateTime DataInicio { get; set; }
        public DateTime DataFim { get; set; }
        [ForeignKey(nameof(IdFuncionario))]
        public virtual Funcionario? Funcionario { get; set; }
    }
}
