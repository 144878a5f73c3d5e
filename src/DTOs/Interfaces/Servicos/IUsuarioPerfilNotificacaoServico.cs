/*
 * Contract for UsuarioPerfilNotificacao links: a paged listing, a nullable lookup by id, and
 * insert and delete.
 */
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Ordenacoes;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.DTOs.Interfaces.Servicos
{
    public interface IUsuarioPerfilNotificacaoServico
    {
        RespostaPaginada<ReadUsuarioPerfilNotificacaoDto> Get(UsuarioPerfilNotificacaoFiltro? filtro, PaginacaoFiltroDto? paginacao = null, UsuarioPerfilNotificacaoOrdenacao? ordenacao = null);
        ReadUsuarioPerfilNotificacaoDto? GetById(int id);
        /// <summary>
        /// No Update is declared, so through this contract a link can only be deleted and inserted
        /// again; both writes take the acting user's id.
        /// </summary>
        Result<ReadUsuarioPerfilNotificacaoDto> Insert(CreateUsuarioPerfilNotificacaoDto dto, int? idUsuario);
        Result Delete(int id, int? idUsuario);
    }
}
