/*
 * Read-only shape of a notification type with its Ativo flag and an optional PeriodoNotificacao.
 */
namespace ValriRex.Foco.Backend.DTOs.DTOs
{
    public class ReadNotificacaoTipoDto
    {
        public int IdTipoNotificacao { get; set; }
        public string Descricao { get; set; }
        public bool Ativo { get; set; }
        /// <summary>
        /// Nullable, so a type may have no period.
        /// </summary>
        public int? PeriodoNotificacao { get; set; }
    }
}
