/*
 * Entity for Funcionario keyed by IdFuncionario; its references to Sexo, EstadoCivil, Escolaridade
 * and Cidade are nullable ids with no navigation properties.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.Dominio.Entidades
{
    public class Funcionario
    {
        [Key]
        public int IdFuncionario { get; set; }
        public string NomeCompleto { get; set; }
        public string Cpf { get; set; }
        public DateTime? DataNascimento { get; set; }
        public int? IdSexo { get; set; }
        public int? IdEstadoCivil { get; set; }
        public int? IdEscolaridade { get; set; }
        public int? IdCidade { get; set; }
        public DateTime DataAdmissao { get; set; }
        /// <summary>
        /// Ativo sits beside the nullable IdMotivoInativacao and DataInativacao, and nothing in
        /// this class keeps the three consistent.
        /// </summary>
        public bool Ativo { get; set; }
        public int? IdMotivoInativacao { get; set; }
        public DateTime? DataInativacao { get; set; }
    }
}
