/*
 * Contract for RecargaValeTransporteItem records: a paged listing, a lookup by id, an insert and a
 * general update, plus four narrow updates that each take a DTO of their own.
 */
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Ordenacoes;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.DTOs.Interfaces.Servicos
{
    public interface IRecargaValeTransporteItemServico
    {
        RespostaPaginada<ReadRecargaValeTransporteItemDto> Get(RecargaValeTransporteItemFiltro? filtro, PaginacaoFiltroDto? paginacao = null, RecargaValeTransporteItemOrdenacao? ordenacao = null);
        ReadRecargaValeTransporteItemDto? GetById(int id);
        Result<ReadRecargaValeTransporteItemDto> Insert(CreateRecargaValeTransporteItemDto dto, int? idUsuario);
        Result<ReadRecargaValeTransporteItemDto> Update(int id, UpdateRecargaValeTransporteItemDto dto, int? idUsuario);
        /// <summary>
        /// Update_Margem, Update_Observacao, Update_Recarregado and Update_Saldo each accept their
        /// own DTO type, so a caller can target one aspect of an item without building the full
        /// UpdateRecargaValeTransporteItemDto; all four return the whole read DTO.
        /// </summary>
        Result<ReadRecargaValeTransporteItemDto> Update_Margem(int id, UpdateRecargaValeTransporteItemDto_Margem dto, int? idUsuario);
        Result<ReadRecargaValeTransporteItemDto> Update_Observacao(int id, UpdateRecargaValeTransporteItemDto_Observacao dto, int? idUsuario);
        Result<ReadRecargaValeTransporteItemDto> Update_Recarregado(int id, UpdateRecargaValeTransporteItemDto_Recarregado dto, int? idUsuario);
        Result<ReadRecargaValeTransporteItemDto> Update_Saldo(int id, UpdateRecargaValeTransporteItemDto_Saldo dto, int? idUsuario);
    }
}
