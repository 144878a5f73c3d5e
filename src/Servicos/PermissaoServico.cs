/*
 * Lists, creates and updates permissions. Get filters by description and pages through the base
 * class. By default it sorts by DataCriacao, which Insert fills with the current time before
 * saving. Update uses the generic AlterarDto. Insert builds the entity itself so it can stamp the
 * date, then wraps the saved entity with Resposta.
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
    public class PermissaoServico : BaseServico<Permissao, ReadPermissaoDto>, IPermissaoServico
    {
        public PermissaoServico(IBaseGeraLogRepositorio<Permissao> repositorio, IMapper mapper) : base(repositorio, mapper) { }

        public RespostaPaginada<ReadPermissaoDto> Get(PermissaoFiltro? filtro, PaginacaoFiltroDto? paginacao = null, PermissaoOrdenacao? ordenacao = null)
        {
            IQueryable<Permissao> query = _repositorio.Get();
            if (!string.IsNullOrEmpty(filtro?.Descricao)) query = query.Where(x => x.Descricao.Contains(filtro.Descricao));

            bool isDecrescente = ordenacao?.IsDecrescente ?? false;
            // Without an ordenacao the default arm sorts by DataCriacao. Because Insert stamps
            // that field, this lists permissions in creation order.
            query = ordenacao?.OrdenarPor switch
            {
                CampoOrdenacaoPermissao.Id => query.Ordenar(x => x.IdPermissao, isDecrescente),
                CampoOrdenacaoPermissao.Descricao => query.Ordenar(x => x.Descricao, isDecrescente),
                _ => query.Ordenar(x => x.DataCriacao, isDecrescente),
            };
            return Paginar(query, paginacao);
        }

        public Result<ReadPermissaoDto> Update(int id, UpdatePermissaoDto dto, int? idUsuario) => AlterarDto(id, dto, idUsuario);

        public Result<ReadPermissaoDto> Insert(CreatePermissaoDto dto, int? idUsuario)
        {
            Permissao permissao = _mapper.Map<Permissao>(dto);
            // Set after mapping, so a date in the DTO never survives.
            permissao.DataCriacao = DataHora.DataHoraAtual();
            // The acting user id goes to the repository's Insert along with the entity.
            return Resposta(_repositorio.Insert(permissao, idUsuario));
        }
    }

    public class PermissaoProfile : Profile
    {
        public PermissaoProfile()
        {
            CreateMap<Permissao, ReadPermissaoDto>();
            CreateMap<CreatePermissaoDto, Permissao>();
            CreateMap<UpdatePermissaoDto, Permissao>();
        }
    }
}
