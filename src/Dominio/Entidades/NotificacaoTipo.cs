/*
 * Lookup entity keyed by IdTipoNotificacao, with a Descricao, an Ativo flag and a nullable integer
 * PeriodoNotificacao.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.Dominio.Entidades
{
    public class NotificacaoTipo
    {
        [Key]
        public int IdTipoNotificacao { get; set; }
        public string Descricao { get; set; }
        public bool Ativo { get; set; }
        public int? PeriodoNotificacao { get; set; }
    }
}
