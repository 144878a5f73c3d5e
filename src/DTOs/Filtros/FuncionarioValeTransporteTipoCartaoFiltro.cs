/*
 * Query filter for card types by Descricao and Ativo. Both are nullable.
 */
namespace ValriRex.Foco.Backend.DTOs.Filtros
{
    public class FuncionarioValeTransporteTipoCartaoFiltro
    {
        public string? Descricao { get; set; }
        public bool? Ativo { get; set; }
    }
}
