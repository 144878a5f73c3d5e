/*
 * Service and profile for employee vacation records. The listing filters by employee and by a
 * start-date range, orders by start date or id, and pages the result. Insert goes through the base
 * class. Update first forces the DTO's id to the route id and then uses the base map, save and
 * reread flow. The read map adds the employee's full name.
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
    public class FuncionarioFeriasServico : BaseServico<FuncionarioFerias, ReadFuncionarioFeriasDto>, IFuncionarioFeriasServico
    {
        public FuncionarioFeriasServico(IBaseGeraLogRepositorio<FuncionarioFerias> repositorio, IMapper mapper) : base(repositorio, mapper) { }

        public RespostaPaginada<ReadFuncionarioFeriasDto> Get(FuncionarioFeriasFiltro? filtro, PaginacaoFiltroDto? paginacao = null, FuncionarioFeriasOrdenacao? ordenacao = null)
        {
            IQueryable<FuncionarioFerias> query = _repositorio.Get();
            if (filtro?.IdFuncionario != null) query = query.Where(x => x.IdFuncionario == filtro.IdFuncionario);
            // The start-date bounds are inclusive, and each applies only when set.
            if (filtro?.DataInicioMinimo != null) query = query.Where(x => x.DataInicio >= filtro.DataInicioMinimo);
            if (filtro?.DataInicioMaximo != null) query = query.Where(x => x.DataInicio <= filtro.DataInicioMaximo);

            bool isDecrescente = ordenacao?.IsDecrescente ?? false;
            // DataInicio is the only named sort field. Anything else sorts by IdFerias.
            query = ordenacao?.OrdenarPor switch
            {
                CampoOrdenacaoFuncionarioFerias.DataInicio => query.Ordenar(x => x.DataInicio, isDecrescente),
                _ => query.Ordenar(x => x.IdFerias, isDecrescente),
            };
            return Paginar(query, paginacao);
        }

        public Result<ReadFuncionarioFeriasDto> Insert(CreateFuncionarioFeriasDto dto, int? idUsuario) => InserirDto(dto, idUsuario);

        public Result<ReadFuncionarioFeriasDto> Update(int id, UpdateFuncionarioFeriasDto dto, int? idUsuario)
        {
            // O id da rota prevalece sobre o do DTO.
            dto.IdFerias = id;
            // The DTO now carries the same id as the record loaded by AlterarDto, so mapping it
            // onto the entity leaves the key unchanged.
            return AlterarDto(id, dto, idUsuario);
        }
    }

    public class FuncionarioFeriasProfile : Profile
    {
        public FuncionarioFeriasProfile()
        {
            // NomeCompletoFuncionario is read from the related employee inside the projected
            // query.
            CreateMap<FuncionarioFerias, ReadFuncionarioFeriasDto>().ForMember(d => d.NomeCompletoFuncionario, o => o.MapFrom(s => s.Funcionario.NomeCompleto));
            CreateMap<CreateFuncionarioFeriasDto, FuncionarioFerias>();
            CreateMap<UpdateFuncionarioFeriasDto, FuncionarioFerias>();
        }
    }
}
