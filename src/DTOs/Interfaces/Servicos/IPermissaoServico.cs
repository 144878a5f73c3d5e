/*
 * Contract for Permissao records: a paged listing, a nullable lookup by id, and Result-returning
 * insert and update that take the acting user's nullable id; no Delete is declared.
 */
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Ordenacoes;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.DTOs.Interfaces.Servicos
{
    public interface IPermissaoServico
    {
        RespostaPaginada<ReadPermissaoDto> Get(PermissaoFiltro? filtro, PaginacaoFiltroDto? paginacao = null, PermissaoOrdenacao? ordenacao = null);
        ReadPermissaoDto? GetById(int id);
        Result<ReadPermissaoDto> Update(int id, UpdatePermissaoDto dto, int? idUsuario);
        Result<ReadPermissaoDto> Insert(CreatePermissaoDto dto, int? idUsuario);
    }
}
