/*
 * Entity for Permissao with the key IdPermissao, a Descricao and a required DataCriacao.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.Dominio.Entidades
{
    public class Permissao
    {
        [Key]
        public int IdPermissao { get; set; }
        public string Descricao { get; set; }
        public DateTime DataCriacao { get; set; }
    }
}
