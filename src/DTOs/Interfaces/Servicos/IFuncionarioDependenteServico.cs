/*
 * Service contract for dependents. It has a filtered listing with optional paging and ordering,
 * lookup by id, insert and update, and no delete.
 */
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Ordenacoes;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.DTOs.Interfaces.Servicos
{
    public interface IFuncionarioDependenteServico
    {
        RespostaPaginada<ReadFuncionarioDependenteDto> Get(FuncionarioDependenteFiltro? filtro, PaginacaoFiltroDto? paginacao = null, FuncionarioDependenteOrdenacao? ordenacao = null);
        ReadFuncionarioDependenteDto? GetById(int id);
        Result<ReadFuncionarioDependenteDto> Insert(CreateFuncionarioDependenteDto dto, int? idUsuario);
        /// <summary>
        /// The id argument, not the body, picks the record, because UpdateFuncionarioDependenteDto
        /// carries no id of its own.
        /// </summary>
        Result<ReadFuncionarioDependenteDto> Update(int id, UpdateFuncionarioDependenteDto dto, int? idUsuario);
    }
}
