/*
 * Entity for FuncionarioExperiencia keyed by IdExperiencia and linked to a Funcionario through
 * IdFuncionario.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ValriRex.Foco.Backend.Dominio.Entidades
{
    public class FuncionarioExperiencia
    {
        [Key]
        public int IdExperiencia { get; set; }
        public int IdFuncionario { get; set; }
        public DateTime DataInicio { get; set; }
        /// <summary>
        /// DataLimite01 and DataLimite02 are both required dates; nothing here orders them against
        /// DataInicio, and IsEfetivado is a separate flag.
        /// </summary>
        public DateTime DataLimite01 { get; set; }
        public DateTime DataLimite02 { get; set; }
        public bool IsEfetivado { get; set; }
        [ForeignKey(nameof(IdFuncionario))]
        public virtual Funcionario? Funcionario { get; set; }
    }
}
