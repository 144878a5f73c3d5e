/*
 * Contract for UsuarioPerfil records: a paged listing filtered by UsuarioPerfilFiltro, a nullable
 * lookup by id, and insert, update and delete.
 */
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Ordenacoes;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.DTOs.Interfaces.Servicos
{
    public interface IUsuarioPerfilServico
    {
        RespostaPaginada<ReadUsuarioPerfilDto> Get(UsuarioPerfilFiltro? filtro, PaginacaoFiltroDto? paginacao = null, UsuarioPerfilOrdenacao? ordenacao = null);
        ReadUsuarioPerfilDto? GetById(int id);
        /// <summary>
        /// Writes return Result, or Result of the read DTO, and take the acting user's id, which
        /// may be null.
        /// </summary>
        Result<ReadUsuarioPerfilDto> Insert(CreateUsuarioPerfilDto dto, int? idUsuario);
        Result<ReadUsuarioPerfilDto> Update(int id, UpdateUsuarioPerfilDto dto, int? idUsuario);
        Result Delete(int id, int? idUsuario);
    }
}
