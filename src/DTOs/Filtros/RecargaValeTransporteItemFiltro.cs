/*
 * Query filter for recharge items by recarga, card and recharged flag. All fields are nullable.
 */
namespace ValriRex.Foco.Backend.DTOs.Filtros
{
    public class RecargaValeTransporteItemFiltro
    {
        public int? IdRecarga { get; set; }
        public int? IdValeTransporte { get; set; }
        public bool? IsRecarregado { get; set; }
    }
}
