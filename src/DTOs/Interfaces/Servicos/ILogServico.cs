/*
 * Contract for Log records: a paged listing, a nullable lookup by id, and insert and update.
 */
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Ordenacoes;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.DTOs.Interfaces.Servicos
{
    public interface ILogServico
    {
        RespostaPaginada<ReadLogDto> Get(LogFiltro? filtro, PaginacaoFiltroDto? paginacao = null, LogOrdenacao? ordenacao = null);
        ReadLogDto? GetById(int id);
        /// <summary>
        /// Insert and Update take no idUsuario parameter, unlike every other write in these service
        /// contracts.
        /// </summary>
        Result<ReadLogDto> Insert(CreateLogDto dto);
        Result<ReadLogDto> Update(int id, UpdateLogDto dto);
    }
}
