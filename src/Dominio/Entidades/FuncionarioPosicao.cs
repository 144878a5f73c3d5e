/*
 * Entity for FuncionarioPosicao that links a Funcionario to an EmpresaCargo and an
 * EmpresaDepartamento from DataInicio to an optional DataFim.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.Dominio.Entidades
{
    public class FuncionarioPosicao
    {
        [Key]
        public int IdPosicao { get; set; }
        public int IdFuncionario { get; set; }
        public int IdEmpresaCargo { get; set; }
        public int IdEmpresaDepartamento { get; set; }
        public DateTime DataInicio { get; set; }
        public DateTime? DataFim { get; set; }
        public bool Ativo { get; set; }
        /// <summary>
        /// IdPosicaoPai is a nullable int with no navigation or foreign-key attribute.
        /// </summary>
        public int? IdPosicaoPai { get; set; }
    }
}
