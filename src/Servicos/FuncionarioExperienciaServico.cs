/*
 * Service and profile for employee trial periods. The listing filters by employee, by ranges on
 * two limit dates, by the employee's active flag and by the efetivado flag. It then orders by one
 * of three dates or the id, and pages the result. Two update overloads accept different DTOs, and
 * both go through the same base map, save and reread flow. The read map adds the employee's full
 * name from the related record.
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
    public class FuncionarioExperienciaServico : BaseServico<FuncionarioExperiencia, ReadFuncionarioExperienciaDto>, IFuncionarioExperienciaServico
    {
        public FuncionarioExperienciaServico(IBaseGeraLogRepositorio<FuncionarioExperiencia> repositorio, IMapper mapper) : base(repositorio, mapper) { }

        public RespostaPaginada<ReadFuncionarioExperienciaDto> Get(FuncionarioExperienciaFiltro? filtro, PaginacaoFiltroDto? paginacao = null, FuncionarioExperienciaOrdenacao? ordenacao = null)
        {
            IQueryable<FuncionarioExperiencia> query = _repositorio.Get();
            if (filtro?.IdFuncionario != null) query = query.Where(x => x.IdFuncionario == filtro.IdFuncionario);
            // Each bound is inclusive and applied only when set, so any subset of the four date
            // bounds may be combined. For example, DataLimite01Minimo alone keeps rows whose first
            // limit is on or after it.
            if (filtro?.DataLimite01Minimo != null) query = query.Where(x => x.DataLimite01 >= filtro.DataLimite01Minimo);
            if (filtro?.DataLimite01Maximo != null) query = query.Where(x => x.DataLimite01 <= filtro.DataLimite01Maximo);
            if (filtro?.DataLimite02Minimo != null) query = query.Where(x => x.DataLimite02 >= filtro.DataLimite02Minimo);
            if (filtro?.DataLimite02Maximo != null) query = query.Where(x => x.DataLimite02 <= filtro.DataLimite02Maximo);
            // This filters on the related employee's Ativo flag, not on the trial record itself.
            if (filtro?.AtivoFuncionario != null) query = query.Where(x => x.Funcionario.Ativo == filtro.AtivoFuncionario);
            // A null IsEfetivado keeps both confirmed and unconfirmed records.
            if (filtro?.IsEfetivado != null) query = query.Where(x => x.IsEfetivado == filtro.IsEfetivado);

            bool isDecrescente = ordenacao?.IsDecrescente ?? false;
            // The start date and the two limit dates are named sort fields. Anything else sorts by
            // IdExperiencia.
            query = ordenacao?.OrdenarPor switch
            {
                CampoOrdenacaoFuncionarioExperiencia.DataInicio => query.Ordenar(x => x.DataInicio, isDecrescente),
                CampoOrdenacaoFuncionarioExperiencia.DataLimite01 => query.Ordenar(x => x.DataLimite01, isDecrescente),
                CampoOrdenacaoFuncionarioExperiencia.DataLimite02 => query.Ordenar(x => x.DataLimite02, isDecrescente),
                _ => query.Ordenar(x => x.IdExperiencia, isDecrescente),
            };
            return Paginar(query, paginacao);
        }

        public Result<ReadFuncionarioExperienciaDto> Insert(CreateFuncionarioExperienciaDto dto, int? idUsuario) => InserirDto(dto, idUsuario);

        public Result<ReadFuncionarioExperienciaDto> Update(int id, UpdateFuncionarioExperienciaDto dto, int? idUsuario) => AlterarDto(id, dto, idUsuario);

        /// <summary>
        /// This overload takes the efetivado DTO. AutoMapper copies only what that DTO carries onto
        /// the loaded record, which is then saved like any update.
        /// </summary>
        public Result<ReadFuncionarioExperienciaDto> Update(int id, UpdateEfetivadoFuncionarioExperienciaDto dto, int? idUsuario) => AlterarDto(id, dto, idUsuario);
    }

    public class FuncionarioExperienciaProfile : Profile
    {
        public FuncionarioExperienciaProfile()
        {
            // The employee name is mapped from the navigation, and ProjectTo turns it into part of
            // the query.
            CreateMap<FuncionarioExperiencia, ReadFuncionarioExperienciaDto>().ForMember(d => d.NomeCompletoFuncionario, o => o.MapFrom(s => s.Funcionario.NomeCompleto));
            CreateMap<CreateFuncionarioExperienciaDto, FuncionarioExperiencia>();
            CreateMap<UpdateFuncionarioExperienciaDto, FuncionarioExperiencia>();
            CreateMap<UpdateEfetivadoFuncionarioExperienciaDto, FuncionarioExperiencia>();
        }
    }
}
