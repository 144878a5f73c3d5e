/*
 * Contract for Notificacao records: a paged listing, a nullable lookup by id, and insert and
 * delete, with idUsuario passed on each write.
 */
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Ordenacoes;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.DTOs.Interfaces.Servicos
{
    public interface INotificacaoServico
    {
        RespostaPaginada<ReadNotificacaoDto> Get(NotificacaoFiltro? filtro, PaginacaoFiltroDto? paginacao = null, NotificacaoOrdenacao? ordenacao = null);
        ReadNotificacaoDto? GetById(int id);
        Result<ReadNotificacaoDto> Insert(CreateNotificacaoDto dto, int? idUsuario);
        Result Delete(int id, int? idUsuario);
        /// <summary>
        /// Update accepts only UpdateVisualizadoNotificacaoDto, not a general update DTO.
        /// </summary>
        Result<ReadNotificacaoDto> Update(int id, UpdateVisualizadoNotificacaoDto dto, int? idUsuario);
    }
}
