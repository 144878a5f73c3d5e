/*
 * Entity for Notificacao keyed by IdNotificacao: a target IdUsuario, a type IdTipoNotificacao, a
 * Descricao, a Data and an IsVisualizado flag.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.Dominio.Entidades
{
    public class Notificacao
    {
        [Key]
        public int IdNotificacao { get; set; }
        public int IdUsuario { get; set; }
        public int IdTipoNotificacao { get; set; }
        public string Descricao { get; set; }
        public DateTime Data { get; set; }
        public bool IsVisualizado { get; set; }
    }
}
