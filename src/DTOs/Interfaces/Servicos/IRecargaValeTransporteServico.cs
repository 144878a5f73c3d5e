/*
 * Contract for RecargaValeTransporte records: two paged listings that share the same filter,
 * paging and sorting types, a lookup by id, an insert, a general update and Update_Ativo.
 */
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Ordenacoes;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.DTOs.Interfaces.Servicos
{
    public interface IRecargaValeTransporteServico
    {
        RespostaPaginada<ReadRecargaValeTransporteDto> Get(RecargaValeTransporteFiltro? filtro, PaginacaoFiltroDto? paginacao = null, RecargaValeTransporteOrdenacao? ordenacao = null);
        ReadRecargaValeTransporteDto? GetById(int id);
        Result<ReadRecargaValeTransporteDto> Insert(CreateRecargaValeTransporteDto dto, int? idUsuario);
        Result<ReadRecargaValeTransporteDto> Update(int id, UpdateRecargaValeTransporteDto dto, int? idUsuario);
        /// <summary>
        /// GetByPeriodo takes exactly the same parameters as Get, so the two differ only in the
        /// code behind them.
        /// </summary>
        RespostaPaginada<ReadRecargaValeTransporteDto> GetByPeriodo(RecargaValeTransporteFiltro? filtro, PaginacaoFiltroDto? paginacao = null, RecargaValeTransporteOrdenacao? ordenacao = null);
        /// <summary>
        /// Update_Ativo takes its own DTO instead of UpdateRecargaValeTransporteDto.
        /// </summary>
        Result<ReadRecargaValeTransporteDto> Update_Ativo(int id, UpdateRecargaValeTransporteDto_Ativo dto, int? idUsuario);
    }
}
