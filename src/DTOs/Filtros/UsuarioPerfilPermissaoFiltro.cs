/*
 * Query filter for profile–permission links. Both ids are nullable.
 */
namespace ValriRex.Foco.Backend.DTOs.Filtros
{
    public class UsuarioPerfilPermissaoFiltro
    {
        public int? IdPerfil { get; set; }
        public int? IdPermissao { get; set; }
    }
}
