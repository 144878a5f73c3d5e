/*
 * Contract for UsuarioPerfilPermissao records: a paged, filtered and sorted listing, a nullable
 * lookup by id, and insert, update and delete returning Result, each write taking a nullable
 * idUsuario.
 */
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Ordenacoes;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.DTOs.Interfaces.Servicos
{
    public interface IUsuarioPerfilPermissaoServico
    {
        /// <summary>
        /// The only sortable field in UsuarioPerfilPermissaoOrdenacao is Id.
        /// </summary>
        RespostaPaginada<ReadUsuarioPerfilPermissaoDto> Get(UsuarioPerfilPermissaoFiltro? filtro, PaginacaoFiltroDto? paginacao = null, UsuarioPerfilPermissaoOrdenacao? ordenacao = null);
        ReadUsuarioPerfilPermissaoDto? GetById(int id);
        Result<ReadUsuarioPerfilPermissaoDto> Insert(CreateUsuarioPerfilPermissaoDto dto, int? idUsuario);
        Result<ReadUsuarioPerfilPermissaoDto> Update(int id, UpdateUsuarioPerfilPermissaoDto dto, int? idUsuario);
        Result Delete(int id, int? idUsuario);
    }
}
