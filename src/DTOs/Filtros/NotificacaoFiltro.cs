/*
 * Query filter for notifications by user, type, a minimum and maximum bound on Data, and the
 * viewed flag. All fields are nullable.
 */
namespace ValriRex.Foco.Backend.DTOs.Filtros
{
    public class NotificacaoFiltro
    {
        public int? IdUsuario { get; set; }
        public int? IdTipoNotificacao { get; set; }
        public DateTime? DataMinimo { get; set; }
        public DateTime? DataMaximo { get; set; }
        public bool? IsVisualizado { get; set; }
    }
}
