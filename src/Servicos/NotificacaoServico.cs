/*
 * Lists, creates and marks notifications through BaseServico. Get filters by recipient user,
 * notification type, an inclusive date window and the viewed flag. It then orders by Data or
 * IdNotificacao and pages. Insert takes the full create DTO. Update accepts only
 * UpdateVisualizadoNotificacaoDto, so a change can carry only what that DTO maps onto the entity.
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
    public class NotificacaoServico : BaseServico<Notificacao, ReadNotificacaoDto>, INotificacaoServico
    {
        public NotificacaoServico(IBaseGeraLogRepositorio<Notificacao> repositorio, IMapper mapper) : base(repositorio, mapper) { }

        public RespostaPaginada<ReadNotificacaoDto> Get(NotificacaoFiltro? filtro, PaginacaoFiltroDto? paginacao = null, NotificacaoOrdenacao? ordenacao = null)
        {
            IQueryable<Notificacao> query = _repositorio.Get();
            if (filtro?.IdUsuario != null) query = query.Where(x => x.IdUsuario == filtro.IdUsuario);
            if (filtro?.IdTipoNotificacao != null) query = query.Where(x => x.IdTipoNotificacao == filtro.IdTipoNotificacao);
            // Both date bounds are inclusive and independent. With only DataMinimo set, all later
            // notifications are returned.
            if (filtro?.DataMinimo != null) query = query.Where(x => x.Data >= filtro.DataMinimo);
            if (filtro?.DataMaximo != null) query = query.Where(x => x.Data <= filtro.DataMaximo);
            // IsVisualizado null means no filter. True or false keeps only viewed or only unviewed
            // rows.
            if (filtro?.IsVisualizado != null) query = query.Where(x => x.IsVisualizado == filtro.IsVisualizado);

            bool isDecrescente = ordenacao?.IsDecrescente ?? false;
            // Default order is IdNotificacao, also used when ordenacao is null.
            query = ordenacao?.OrdenarPor switch
            {
                CampoOrdenacaoNotificacao.Data => query.Ordenar(x => x.Data, isDecrescente),
                _ => query.Ordenar(x => x.IdNotificacao, isDecrescente),
            };
            return Paginar(query, paginacao);
        }

        public Result<ReadNotificacaoDto> Insert(CreateNotificacaoDto dto, int? idUsuario) => InserirDto(dto, idUsuario);

        public Result<ReadNotificacaoDto> Update(int id, UpdateVisualizadoNotificacaoDto dto, int? idUsuario) => AlterarDto(id, dto, idUsuario);
    }

    public class NotificacaoProfile : Profile
    {
        public NotificacaoProfile()
        {
            CreateMap<Notificacao, ReadNotificacaoDto>();
            CreateMap<CreateNotificacaoDto, Notificacao>();
            // This map is what AlterarDto uses in Update; a different update DTO would need its
            // own map here.
            CreateMap<UpdateVisualizadoNotificacaoDto, Notificacao>();
        }
    }
}
