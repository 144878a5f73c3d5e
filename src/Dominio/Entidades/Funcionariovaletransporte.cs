/*
 * Entity keyed by IdValeTransporte that ties a Funcionario to a card type through IdTipoCartao,
 * with a Codigo, a Descricao, a decimal ValorDiario and an Ativo flag.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.Dominio.Entidades
{
    public class Funcionariovaletransporte
    {
        [Key]
        public int IdValeTransporte { get; set; }
        public int IdFuncionario { get; set; }
        public int IdTipoCartao { get; set; }
        public string Codigo { get; set; }
        public string Descricao { get; set; }
        public decimal ValorDiario { get; set; }
        public bool Ativo { get; set; }
    }
}
