/*
 * Query filter for Permissao listings. Descricao is nullable and may stay unset.
 */
namespace ValriRex.Foco.Backend.DTOs.Filtros
{
    public class PermissaoFiltro
    {
        public string? Descricao { get; set; }
    }
}
