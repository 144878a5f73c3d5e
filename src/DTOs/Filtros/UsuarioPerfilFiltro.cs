/*
 * Query filter for profile listings. Descricao is nullable and may stay unset.
 */
namespace ValriRex.Foco.Backend.DTOs.Filtros
{
    public class UsuarioPerfilFiltro
    {
        public string? Descricao { get; set; }
    }
}
