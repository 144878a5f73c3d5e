/*
 * Lists and creates links between a user profile and a notification type. Get filters by profile
 * and type and pages through the base class. No update path exists, so the profile maps only read
 * and create.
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
    public class UsuarioPerfilNotificacaoServico : BaseServico<UsuarioPerfilNotificacao, ReadUsuarioPerfilNotificacaoDto>, IUsuarioPerfilNotificacaoServico
    {
        public UsuarioPerfilNotificacaoServico(IBaseGeraLogRepositorio<UsuarioPerfilNotificacao> repositorio, IMapper mapper) : base(repositorio, mapper) { }

        public RespostaPaginada<ReadUsuarioPerfilNotificacaoDto> Get(UsuarioPerfilNotificacaoFiltro? filtro, PaginacaoFiltroDto? paginacao = null, UsuarioPerfilNotificacaoOrdenacao? ordenacao = null)
        {
            IQueryable<UsuarioPerfilNotificacao> query = _repositorio.Get();
            // Either id may be given alone. Both together narrow to a single profile-and-type
            // pair.
            if (filtro?.IdPerfil != null) query = query.Where(x => x.IdPerfil == filtro.IdPerfil);
            if (filtro?.IdTipoNotificacao != null) query = query.Where(x => x.IdTipoNotificacao == filtro.IdTipoNotificacao);

            bool isDecrescente = ordenacao?.IsDecrescente ?? false;
            // The switch has only the discard arm, so every OrdenarPor value, and a null
            // ordenacao, sorts by IdPerfilNotificacao. Only the direction can change.
            query = ordenacao?.OrdenarPor switch
            {
                _ => query.Ordenar(x => x.IdPerfilNotificacao, isDecrescente),
            };
            return Paginar(query, paginacao);
        }

        /// <summary>
        /// Creation goes through InserirDto with the acting user id.
        /// </summary>
        public Result<ReadUsuarioPerfilNotificacaoDto> Insert(CreateUsuarioPerfilNotificacaoDto dto, int? idUsuario) => InserirDto(dto, idUsuario);
    }

    public class UsuarioPerfilNotificacaoProfile : Profile
    {
        public UsuarioPerfilNotificacaoProfile()
        {
            CreateMap<UsuarioPerfilNotificacao, ReadUsuarioPerfilNotificacaoDto>();
            CreateMap<CreateUsuarioPerfilNotificacaoDto, UsuarioPerfilNotificacao>();
        }
    }
}
