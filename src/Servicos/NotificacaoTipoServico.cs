/*
 * Read-only catalogue of notification types. Get filters by description text and active flag,
 * sorts by description or IdTipoNotificacao, and pages through the base class. Nothing here
 * inserts or updates, so the profile holds only the entity-to-read map.
 */
using AutoMapper;
using ValriRex.Foco.Backend.Dominio.Entidades;
using ValriRex.Foco.Backend.Dominio.Interfaces.Repositorios;
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Ordenacoes;
using ValriRex.Foco.Backend.DTOs.Interfaces.Servicos;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.Servicos.Servicos
{
    public class NotificacaoTipoServico : BaseServico<NotificacaoTipo, ReadNotificacaoTipoDto>, INotificacaoTipoServico
    {
        public NotificacaoTipoServico(IBaseGeraLogRepositorio<NotificacaoTipo> repositorio, IMapper mapper) : base(repositorio, mapper) { }

        public RespostaPaginada<ReadNotificacaoTipoDto> Get(NotificacaoTipoFiltro? filtro, PaginacaoFiltroDto? paginacao = null, NotificacaoTipoOrdenacao? ordenacao = null)
        {
            IQueryable<NotificacaoTipo> query = _repositorio.Get();
            // Substring match. A null filtro or empty Descricao adds no condition.
            if (!string.IsNullOrEmpty(filtro?.Descricao)) query = query.Where(x => x.Descricao.Contains(filtro.Descricao));
            if (filtro?.Ativo != null) query = query.Where(x => x.Ativo == filtro.Ativo);

            bool isDecrescente = ordenacao?.IsDecrescente ?? false;
            // Unset ordering falls to IdTipoNotificacao ascending.
            query = ordenacao?.OrdenarPor switch
            {
                CampoOrdenacaoNotificacaoTipo.Descricao => query.Ordenar(x => x.Descricao, isDecrescente),
                _ => query.Ordenar(x => x.IdTipoNotificacao, isDecrescente),
            };
            return Paginar(query, paginacao);
        }
    }

    public class NotificacaoTipoProfile : Profile
    {
        public NotificacaoTipoProfile()
        {
            // Only the read map exists; calling InserirDto or AlterarDto for this entity would
            // have no map to use.
            CreateMap<NotificacaoTipo, ReadNotificacaoTipoDto>();
        }
    }
}
