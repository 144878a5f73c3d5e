/*
 * Contract for FuncionarioValeTransporteTipoCartao records: a paged, filtered and sorted listing,
 * a nullable lookup by id, and Result-returning insert and update.
 */
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Ordenacoes;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.DTOs.Interfaces.Servicos
{
    public interface IFuncionarioValeTransporteTipoCartaoServico
    {
        RespostaPaginada<ReadFuncionarioValeTransporteTipoCartaoDto> Get(FuncionarioValeTransporteTipoCartaoFiltro? filtro, PaginacaoFiltroDto? paginacao = null, FuncionarioValeTransporteTipoCartaoOrdenacao? ordenacao = null);
        ReadFuncionarioValeTransporteTipoCartaoDto? GetById(int id);
        /// <summary>
        /// No Delete is declared, so through this contract records can only be added or changed,
        /// each write taking a nullable idUsuario.
        /// </summary>
        Result<ReadFuncionarioValeTransporteTipoCartaoDto> Insert(CreateFuncionarioValeTransporteTipoCartaoDto dto, int? idUsuario);
        Result<ReadFuncionarioValeTransporteTipoCartaoDto> Update(int id, UpdateFuncionarioValeTransporteTipoCartaoDto dto, int? idUsuario);
    }
}
