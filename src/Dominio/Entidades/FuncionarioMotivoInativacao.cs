/*
 * Lookup entity for FuncionarioMotivoInativacao: IdMotivoInativacao, a Descricao and an Ativo
 * flag.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.Dominio.Entidades
{
    public class FuncionarioMotivoInativacao
    {
        [Key]
        public int IdMotivoInativacao { get; set; }
        public string Descricao { get; set; }
        public bool Ativo { get; set; }
    }
}
