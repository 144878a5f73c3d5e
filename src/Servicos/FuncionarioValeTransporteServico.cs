/*
 * Handles listing, creating and updating an employee's transit-pass records on top of BaseServico.
 * Get builds a query from the repository, narrows it with each filter field that is set, picks one
 * sort key and passes the result to Paginar. Insert and Update pass their DTOs straight to the
 * base helpers with the acting user's id. The profile at the end supplies the three AutoMapper
 * maps those helpers and Paginar need between the entity and its DTOs.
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
    public class FuncionarioValeTransporteServico : BaseServico<Funcionariovaletransporte, ReadFuncionarioValeTransporteDto>, IFuncionarioValeTransporteServico
    {
        public FuncionarioValeTransporteServico(IBaseGeraLogRepositorio<Funcionariovaletransporte> repositorio, IMapper mapper) : base(repositorio, mapper) { }

        public RespostaPaginada<ReadFuncionarioValeTransporteDto> Get(FuncionarioValeTransporteFiltro? filtro, PaginacaoFiltroDto? paginacao = null, FuncionarioValeTransporteOrdenacao? ordenacao = null)
        {
            IQueryable<Funcionariovaletransporte> query = _repositorio.Get();
            // A single search text matches either Descricao or Codigo, so the two conditions are
            // joined by OR. When filtro is null, filtro?.Pesquisa is null and IsNullOrEmpty skips
            // the step. An empty string is skipped in the same way.
            if (!string.IsNullOrEmpty(filtro?.Pesquisa)) query = query.Where(x => x.Descricao.Contains(filtro.Pesquisa) || x.Codigo.Contains(filtro.Pesquisa));
            if (filtro?.IdFuncionario != null) query = query.Where(x => x.IdFuncionario == filtro.IdFuncionario);
            if (filtro?.Ativo != null) query = query.Where(x => x.Ativo == filtro.Ativo);

            bool isDecrescente = ordenacao?.IsDecrescente ?? false;
            // A null ordenacao gives a null OrdenarPor, which falls to the default arm.
            // isDecrescente is then false, so rows come back by IdValeTransporte ascending.
            query = ordenacao?.OrdenarPor switch
            {
                CampoOrdenacaoFuncionarioValeTransporte.Descricao => query.Ordenar(x => x.Descricao, isDecrescente),
                CampoOrdenacaoFuncionarioValeTransporte.Codigo => query.Ordenar(x => x.Codigo, isDecrescente),
                _ => query.Ordenar(x => x.IdValeTransporte, isDecrescente),
            };
            return Paginar(query, paginacao);
        }

        /// <summary>
        /// The conversion from the create DTO relies on the CreateFuncionarioValeTransporteDto map
        /// in the profile below.
        /// </summary>
        public Result<ReadFuncionarioValeTransporteDto> Insert(CreateFuncionarioValeTransporteDto dto, int? idUsuario) => InserirDto(dto, idUsuario);

        public Result<ReadFuncionarioValeTransporteDto> Update(int id, UpdateFuncionarioValeTransporteDto dto, int? idUsuario) => AlterarDto(id, dto, idUsuario);
    }

    public class FuncionarioValeTransporteProfile : Profile
    {
        public FuncionarioValeTransporteProfile()
        {
            // Read map used for results, create map for Insert, update map for Update; removing
            // one breaks the matching method.
            CreateMap<Funcionariovaletransporte, ReadFuncionarioValeTransporteDto>();
            CreateMap<CreateFuncionarioValeTransporteDto, Funcionariovaletransporte>();
            CreateMap<UpdateFuncionarioValeTransporteDto, Funcionariovaletransporte>();
        }
    }
}
