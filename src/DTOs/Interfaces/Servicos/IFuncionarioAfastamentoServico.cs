/*
 * Service contract for afastamentos. It offers a filtered listing with optional paging and
 * ordering, lookup by id, insert, update and delete, and each write takes a nullable acting user
 * id.
 */
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Ordenacoes;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.DTOs.Interfaces.Servicos
{
    public interface IFuncionarioAfastamentoServico
    {
        RespostaPaginada<ReadFuncionarioAfastamentoDto> Get(FuncionarioAfastamentoFiltro? filtro, PaginacaoFiltroDto? paginacao = null, FuncionarioAfastamentoOrdenacao? ordenacao = null);
        /// <summary>
        /// Named GetByIdAfastamento where the sibling services use GetById. Callers must use this
        /// name.
        /// </summary>
        ReadFuncionarioAfastamentoDto? GetByIdAfastamento(int id);
        Result<ReadFuncionarioAfastamentoDto> Insert(CreateFuncionarioAfastamentoDto dto, int? idUsuario);
        Result<ReadFuncionarioAfastamentoDto> Update(int id, UpdateFuncionarioAfastamentoDto dto, int? idUsuario);
        Result Delete(int id, int? idUsuario);
    }
}
