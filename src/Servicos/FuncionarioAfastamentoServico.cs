/*
 * Service and profile for employee leave records. The listing filters by employee and by an
 * end-date range, orders by start date, end date or id, and pages the result. Lookup by id, insert
 * and update use the base class. The read map pulls the employee's full name from the related
 * employee, so listings and single reads both show it.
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
    public class FuncionarioAfastamentoServico : BaseServico<FuncionarioAfastamento, ReadFuncionarioAfastamentoDto>, IFuncionarioAfastamentoServico
    {
        public FuncionarioAfastamentoServico(IBaseGeraLogRepositorio<FuncionarioAfastamento> repositorio, IMapper mapper) : base(repositorio, mapper) { }

        public RespostaPaginada<ReadFuncionarioAfastamentoDto> Get(FuncionarioAfastamentoFiltro? filtro, PaginacaoFiltroDto? paginacao = null, FuncionarioAfastamentoOrdenacao? ordenacao = null)
        {
            IQueryable<FuncionarioAfastamento> query = _repositorio.Get();
            // A null filter object skips every condition below, because each one tests through
            // filtro?.
            if (filtro?.IdFuncionario != null) query = query.Where(x => x.IdFuncionario == filtro.IdFuncionario);
            // The date bounds are inclusive and independent. Setting only DataFimMinimo leaves the
            // range open above it.
            if (filtro?.DataFimMinimo != null) query = query.Where(x => x.DataFim >= filtro.DataFimMinimo);
            if (filtro?.DataFimMaximo != null) query = query.Where(x => x.DataFim <= filtro.DataFimMaximo);

            bool isDecrescente = ordenacao?.IsDecrescente ?? false;
            // Start and end date are the named sort fields. Anything else sorts by IdAfastamento.
            query = ordenacao?.OrdenarPor switch
            {
                CampoOrdenacaoFuncionarioAfastamento.DataInicio => query.Ordenar(x => x.DataInicio, isDecrescente),
                CampoOrdenacaoFuncionarioAfastamento.DataFim => query.Ordenar(x => x.DataFim, isDecrescente),
                _ => query.Ordenar(x => x.IdAfastamento, isDecrescente),
            };
            return Paginar(query, paginacao);
        }

        /// <summary>
        /// Exposes the base GetById under this name. The result is null when the id does not exist.
        /// </summary>
        public ReadFuncionarioAfastamentoDto? GetByIdAfastamento(int id) => GetById(id);

        public Result<ReadFuncionarioAfastamentoDto> Insert(CreateFuncionarioAfastamentoDto dto, int? idUsuario) => InserirDto(dto, idUsuario);

        public Result<ReadFuncionarioAfastamentoDto> Update(int id, UpdateFuncionarioAfastamentoDto dto, int? idUsuario) => AlterarDto(id, dto, idUsuario);
    }

    public class FuncionarioAfastamentoProfile : Profile
    {
        public FuncionarioAfastamentoProfile()
        {
            // NomeCompletoFuncionario comes from the related Funcionario. Because the reads use
            // ProjectTo, this becomes part of the SQL selection rather than requiring the
            // navigation to be loaded.
            CreateMap<FuncionarioAfastamento, ReadFuncionarioAfastamentoDto>().ForMember(d => d.NomeCompletoFuncionario, o => o.MapFrom(s => s.Funcionario.NomeCompleto));
            CreateMap<CreateFuncionarioAfastamentoDto, FuncionarioAfastamento>();
            CreateMap<UpdateFuncionarioAfastamentoDto, FuncionarioAfastamento>();
        }
    }
}
