/*
 * Query filter for Departamento listings. Descricao is nullable and may stay unset.
 */
namespace ValriRex.Foco.Backend.DTOs.Filtros
{
    public class DepartamentoFiltro
    {
        public string? Descricao { get; set; }
    }
}
