/*
 * Read-only contract for NotificacaoTipo records: a paged, filtered and sorted listing and a
 * nullable lookup by id; no write operations are declared.
 */
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Ordenacoes;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.DTOs.Interfaces.Servicos
{
    public interface INotificacaoTipoServico
    {
        RespostaPaginada<ReadNotificacaoTipoDto> Get(NotificacaoTipoFiltro? filtro, PaginacaoFiltroDto? paginacao = null, NotificacaoTipoOrdenacao? ordenacao = null);
        ReadNotificacaoTipoDto? GetById(int id);
    }
}
