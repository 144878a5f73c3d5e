/*
 * Lists, creates and updates links between a user profile and a permission. Get filters by profile
 * id and permission id, always sorts by IdUsuarioPerfilPermissao, and pages. Insert and Update
 * delegate to the base helpers. They depend on the create and update maps registered in the
 * profile.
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
    public class UsuarioPerfilPermissaoServico : BaseServico<UsuarioPerfilPermissao, ReadUsuarioPerfilPermissaoDto>, IUsuarioPerfilPermissaoServico
    {
        public UsuarioPerfilPermissaoServico(IBaseGeraLogRepositorio<UsuarioPerfilPermissao> repositorio, IMapper mapper) : base(repositorio, mapper) { }

        public RespostaPaginada<ReadUsuarioPerfilPermissaoDto> Get(UsuarioPerfilPermissaoFiltro? filtro, PaginacaoFiltroDto? paginacao = null, UsuarioPerfilPermissaoOrdenacao? ordenacao = null)
        {
            IQueryable<UsuarioPerfilPermissao> query = _repositorio.Get();
            // The two id filters combine with AND when both are given.
            if (filtro?.IdPerfil != null) query = query.Where(x => x.IdPerfil == filtro.IdPerfil);
            if (filtro?.IdPermissao != null) query = query.Where(x => x.IdPermissao == filtro.IdPermissao);

            bool isDecrescente = ordenacao?.IsDecrescente ?? false;
            // Only the discard arm exists, so the sort key is fixed and ordenacao can change only
            // the direction.
            query = ordenacao?.OrdenarPor switch
            {
                _ => query.Ordenar(x => x.IdUsuarioPerfilPermissao, isDecrescente),
            };
            return Paginar(query, paginacao);
        }

        public Result<ReadUsuarioPerfilPermissaoDto> Insert(CreateUsuarioPerfilPermissaoDto dto, int? idUsuario) => InserirDto(dto, idUsuario);

        /// <summary>
        /// Update runs on the link row with this id, using the UpdateUsuarioPerfilPermissaoDto map.
        /// </summary>
        public Result<ReadUsuarioPerfilPermissaoDto> Update(int id, UpdateUsuarioPerfilPermissaoDto dto, int? idUsuario) => AlterarDto(id, dto, idUsuario);
    }

    public class UsuarioPerfilPermissaoProfile : Profile
    {
        public UsuarioPerfilPermissaoProfile()
        {
            CreateMap<UsuarioPerfilPermissao, ReadUsuarioPerfilPermissaoDto>();
            CreateMap<CreateUsuarioPerfilPermissaoDto, UsuarioPerfilPermissao>();
            CreateMap<UpdateUsuarioPerfilPermissaoDto, UsuarioPerfilPermissao>();
        }
    }
}
