/*
 * Lookup entity keyed by IdTipoCartao, with a Descricao and an Ativo flag.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.Dominio.Entidades
{
    public class Funcionariovaletransportetipocartao
    {
        [Key]
        public int IdTipoCartao { get; set; }
        public string Descricao { get; set; }
        public bool Ativo { get; set; }
    }
}
