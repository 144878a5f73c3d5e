/*
 * Contract for FuncionarioValeTransporte records: a paged, filtered and sorted listing, a nullable
 * lookup by id, and insert, update and delete that return Result.
 */
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Ordenacoes;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.DTOs.Interfaces.Servicos
{
    public interface IFuncionarioValeTransporteServico
    {
        /// <summary>
        /// Paging and sorting default to null, so callers may pass only a filter, and the filter
        /// may be null too.
        /// </summary>
        RespostaPaginada<ReadFuncionarioValeTransporteDto> Get(FuncionarioValeTransporteFiltro? filtro, PaginacaoFiltroDto? paginacao = null, FuncionarioValeTransporteOrdenacao? ordenacao = null);
        ReadFuncionarioValeTransporteDto? GetById(int id);
        Result<ReadFuncionarioValeTransporteDto> Insert(CreateFuncionarioValeTransporteDto dto, int? idUsuario);
        Result<ReadFuncionarioValeTransporteDto> Update(int id, UpdateFuncionarioValeTransporteDto dto, int? idUsuario);
        Result Delete(int id, int? idUsuario);
    }
}
