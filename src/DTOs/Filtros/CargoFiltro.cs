/*
 * Query filter for Cargo listings. Descricao is nullable and may stay unset.
 */
namespace ValriRex.Foco.Backend.DTOs.Filtros
{
    public class CargoFiltro
    {
        public string? Descricao { get; set; }
    }
}
