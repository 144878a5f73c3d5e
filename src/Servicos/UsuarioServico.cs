/*
 * Serves user rows of the Aspnetuser table through BaseServico. Get filters by profile, user name
 * and email, sorts by user name or Id, and pages. Both Insert and Update go through AlterarDto on
 * an existing id; neither creates a row. The profile controls which columns each call may
 * overwrite. It keeps UserName and Email out of the create DTO's map and Id out of the update
 * DTO's map.
 */
using AutoMapper;
using ValriRex.Foco.Backend.Dominio.Entidades;
using ValriRex.Foco.Backend.Dominio.Interfaces.Repositorios;
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Interfaces.Servicos;
using ValriRex.Foco.Backend.DTOs.Ordenacoes;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.Servicos.Servicos
{
    /// <summary>
    /// Os campos do Foco (IdPerfil) do usuário que o login já criou na tabela do Identity.
    /// </summary>
    public class UsuarioServico : BaseServico<Aspnetuser, ReadUsuarioDto_Perfil>, IUsuarioServico
    {
        public UsuarioServico(IBaseGeraLogRepositorio<Aspnetuser> repositorio, IMapper mapper) : base(repositorio, mapper) { }

        public RespostaPaginada<ReadUsuarioDto_Perfil> Get(UsuarioFiltro? filtro, PaginacaoFiltroDto? paginacao = null, UsuarioOrdenacao? ordenacao = null)
        {
            IQueryable<Aspnetuser> query = _repositorio.Get();
            if (filtro?.IdPerfil != null) query = query.Where(x => x.IdPerfil == filtro.IdPerfil);
            // The null-forgiving operator only silences the nullable warning inside the
            // expression; it adds no runtime check.
            if (!string.IsNullOrEmpty(filtro?.UserName)) query = query.Where(x => x.UserName!.Contains(filtro.UserName));
            if (!string.IsNullOrEmpty(filtro?.Email)) query = query.Where(x => x.Email!.Contains(filtro.Email));

            bool isDecrescente = ordenacao?.IsDecrescente ?? false;
            // Anything other than UserName, including no ordenacao, sorts by Id.
            query = ordenacao?.OrdenarPor switch
            {
                CampoOrdenacaoUsuario.UserName => query.Ordenar(x => x.UserName, isDecrescente),
                _ => query.Ordenar(x => x.Id, isDecrescente),
            };
            return Paginar(query, paginacao);
        }

        /// <summary>
        /// Called Insert but calls AlterarDto with an id, so it fills the Foco fields of a user row
        /// that must already exist.
        /// </summary>
        public Result<ReadUsuarioDto_Perfil> Insert(int id, CreateUsuarioDto_Perfil dto, int? idUsuario) => AlterarDto(id, dto, idUsuario);

        public Result<ReadUsuarioDto_Perfil> Update(int id, UpdateUsuarioDto_ComId dto, int? idUsuario) => AlterarDto(id, dto, idUsuario);

        /// <summary>
        /// Passes mapping through to this service's mapper, so callers can use its registered maps
        /// without holding an IMapper.
        /// </summary>
        public TDestino Map<TOrigem, TDestino>(TOrigem origem) => _mapper.Map<TOrigem, TDestino>(origem);
    }

    public class UsuarioServicoProfile : Profile
    {
        public UsuarioServicoProfile()
        {
            CreateMap<Aspnetuser, ReadUsuarioDto_Perfil>();
            // UserName and Email are ignored, so mapping this DTO never overwrites the values
            // already stored on the user row.
            CreateMap<CreateUsuarioDto_Perfil, Aspnetuser>().ForMember(d => d.UserName, o => o.Ignore()).ForMember(d => d.Email, o => o.Ignore());
            // Id is ignored so the id inside the DTO cannot replace the key of the row being
            // updated.
            CreateMap<UpdateUsuarioDto_ComId, Aspnetuser>().ForMember(d => d.Id, o => o.Ignore());
        }
    }
}
