/*
 * Query filter for profile–notification-type links. Both ids are nullable.
 */
namespace ValriRex.Foco.Backend.DTOs.Filtros
{
    public class UsuarioPerfilNotificacaoFiltro
    {
        public int? IdPerfil { get; set; }
        public int? IdTipoNotificacao { get; set; }
    }
}
