/*
 * Service and profile for employee dependents. The listing filters by employee, dependent type and
 * name text, orders by name or id, and pages the result. Insert and update map the DTO, save with
 * the user id and return the reread record through the base class.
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
    public class FuncionarioDependenteServico : BaseServico<FuncionarioDependente, ReadFuncionarioDependenteDto>, IFuncionarioDependenteServico
    {
        public FuncionarioDependenteServico(IBaseGeraLogRepositorio<FuncionarioDependente> repositorio, IMapper mapper) : base(repositorio, mapper) { }

        public RespostaPaginada<ReadFuncionarioDependenteDto> Get(FuncionarioDependenteFiltro? filtro, PaginacaoFiltroDto? paginacao = null, FuncionarioDependenteOrdenacao? ordenacao = null)
        {
            IQueryable<FuncionarioDependente> query = _repositorio.Get();
            // The employee and type filters are exact matches, each applied only when set.
            if (filtro?.IdFuncionario != null) query = query.Where(x => x.IdFuncionario == filtro.IdFuncionario);
            if (filtro?.IdDependenteTipo != null) query = query.Where(x => x.IdDependenteTipo == filtro.IdDependenteTipo);
            // A name filter matches any dependent whose name contains the text. Null or empty text
            // skips it.
            if (!string.IsNullOrEmpty(filtro?.Nome)) query = query.Where(x => x.Nome.Contains(filtro.Nome));

            bool isDecrescente = ordenacao?.IsDecrescente ?? false;
            // Nome is the only named sort field. Otherwise rows sort by IdDependente, ascending
            // unless IsDecrescente is set.
            query = ordenacao?.OrdenarPor switch
            {
                CampoOrdenacaoFuncionarioDependente.Nome => query.Ordenar(x => x.Nome, isDecrescente),
                _ => query.Ordenar(x => x.IdDependente, isDecrescente),
            };
            return Paginar(query, paginacao);
        }

        public Result<ReadFuncionarioDependenteDto> Insert(CreateFuncionarioDependenteDto dto, int? idUsuario) => InserirDto(dto, idUsuario);

        public Result<ReadFuncionarioDependenteDto> Update(int id, UpdateFuncionarioDependenteDto dto, int? idUsuario) => AlterarDto(id, dto, idUsuario);
    }

    public class FuncionarioDependenteProfile : Profile
    {
        public FuncionarioDependenteProfile()
        {
            CreateMap<FuncionarioDependente, ReadFuncionarioDependenteDto>();
            CreateMap<CreateFuncionarioDependenteDto, FuncionarioDependente>();
            CreateMap<UpdateFuncionarioDependenteDto, FuncionarioDependente>();
        }
    }
}
