/*
 * Entity for FuncionarioAfastamento keyed by IdAfastamento and tied to a Funcionario through
 * IdFuncionario and its navigation.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ValriRex.Foco.Backend.Dominio.Entidades
{
    public class FuncionarioAfastamento
    {
        [Key]
        public int IdAfastamento { get; set; }
        public int IdFuncionario { get; set; }
        public DateTime DataInicio { get; set; }
        /// <summary>
        /// DataFim is nullable, while DataInicio is required.
        /// </summary>
        public DateTime? DataFim { get; set; }
        public string Motivo { get; set; }
        [ForeignKey(nameof(IdFuncionario))]
        public virtual Funcionario? Funcionario { get; set; }
    }
}
