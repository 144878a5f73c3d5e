/*
 * Lists, creates and updates user profiles. Get filters by description, sorts by description or
 * IdPerfil, and pages through the base class. Insert and Update hand their DTOs to the base
 * helpers, which rely on the maps in the profile.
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
    public class UsuarioPerfilServico : BaseServico<UsuarioPerfil, ReadUsuarioPerfilDto>, IUsuarioPerfilServico
    {
        public UsuarioPerfilServico(IBaseGeraLogRepositorio<UsuarioPerfil> repositorio, IMapper mapper) : base(repositorio, mapper) { }

        public RespostaPaginada<ReadUsuarioPerfilDto> Get(UsuarioPerfilFiltro? filtro, PaginacaoFiltroDto? paginacao = null, UsuarioPerfilOrdenacao? ordenacao = null)
        {
            IQueryable<UsuarioPerfil> query = _repositorio.Get();
            // Substring match on Descricao. A null filter or empty text returns all profiles.
            if (!string.IsNullOrEmpty(filtro?.Descricao)) query = query.Where(x => x.Descricao.Contains(filtro.Descricao));

            bool isDecrescente = ordenacao?.IsDecrescente ?? false;
            // Default order is IdPerfil, ascending unless IsDecrescente is true.
            query = ordenacao?.OrdenarPor switch
            {
                CampoOrdenacaoUsuarioPerfil.Descricao => query.Ordenar(x => x.Descricao, isDecrescente),
                _ => query.Ordenar(x => x.IdPerfil, isDecrescente),
            };
            return Paginar(query, paginacao);
        }

        public Result<ReadUsuarioPerfilDto> Insert(CreateUsuarioPerfilDto dto, int? idUsuario) => InserirDto(dto, idUsuario);

        public Result<ReadUsuarioPerfilDto> Update(int id, UpdateUsuarioPerfilDto dto, int? idUsuario) => AlterarDto(id, dto, idUsuario);
    }

    public class UsuarioPerfilProfile : Profile
    {
        public UsuarioPerfilProfile()
        {
            // Read, create and update maps used by Paginar, InserirDto and AlterarDto
            // respectively.
            CreateMap<UsuarioPerfil, ReadUsuarioPerfilDto>();
            CreateMap<CreateUsuarioPerfilDto, UsuarioPerfil>();
            CreateMap<UpdateUsuarioPerfilDto, UsuarioPerfil>();
        }
    }
}
