/*
 * Query filter for notification types by Descricao and Ativo. Both are nullable.
 */
namespace ValriRex.Foco.Backend.DTOs.Filtros
{
    public class NotificacaoTipoFiltro
    {
        public string? Descricao { get; set; }
        public bool? Ativo { get; set; }
    }
}
