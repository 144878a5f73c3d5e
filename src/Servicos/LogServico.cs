/*
 * Reads and writes audit Log rows without going through BaseServico, so it holds its own
 * repository and mapper. Get filters by user, table, action and a date window, sorts, and pages
 * through Consulta.Paginar with the mapper passed explicitly. GetById returns null for a missing
 * row. Insert stamps the current time before saving. Update loads the row first and fails through
 * Consulta.Falha if it is absent.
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
    /// O Log usa o repositório simples: gravar nele não gera outro Log.
    /// </summary>
    public class LogServico : ILogServico
    {
        private readonly IBaseRepositorio<Log> _repositorio;
        private readonly IMapper _mapper;

        public LogServico(IBaseRepositorio<Log> repositorio, IMapper mapper)
        {
            _repositorio = repositorio;
            _mapper = mapper;
        }

        public RespostaPaginada<ReadLogDto> Get(LogFiltro? filtro, PaginacaoFiltroDto? paginacao = null, LogOrdenacao? ordenacao = null)
        {
            IQueryable<Log> query = _repositorio.Get();
            if (filtro?.IdUsuario != null) query = query.Where(x => x.IdUsuario == filtro.IdUsuario);
            if (!string.IsNullOrEmpty(filtro?.Tabela)) query = query.Where(x => x.Tabela.Contains(filtro.Tabela));
            if (!string.IsNullOrEmpty(filtro?.Acao)) query = query.Where(x => x.Acao.Contains(filtro.Acao));
            // DataMinimo and DataMaximo are both inclusive, and each may be given alone for an
            // open-ended range. For example, a minimum and a maximum on the same instant keep only
            // rows at exactly that time.
            if (filtro?.DataMinimo != null) query = query.Where(x => x.Data >= filtro.DataMinimo);
            if (filtro?.DataMaximo != null) query = query.Where(x => x.Data <= filtro.DataMaximo);

            bool isDecrescente = ordenacao?.IsDecrescente ?? false;
            // With no ordenacao, or an OrdenarPor other than Data, rows are sorted by IdLog.
            query = ordenacao?.OrdenarPor switch
            {
                CampoOrdenacaoLog.Data => query.Ordenar(x => x.Data, isDecrescente),
                _ => query.Ordenar(x => x.IdLog, isDecrescente),
            };
            // The mapper is passed in here because this class does not inherit the Paginar helper
            // used by the other services.
            return Consulta.Paginar<Log, ReadLogDto>(query, _mapper, paginacao);
        }

        public ReadLogDto? GetById(int id)
        {
            Log? log = _repositorio.GetById(id);
            return log == null ? null : _mapper.Map<ReadLogDto>(log);
        }

        public Result<ReadLogDto> Insert(CreateLogDto dto)
        {
            Log log = _mapper.Map<Log>(dto);
            // Data is set after mapping, so any date that came in the DTO is overwritten with the
            // current time.
            log.Data = DataHora.DataHoraAtual();
            // IsSucesso is always true on this path. The returned DTO is mapped from the entity
            // that _repositorio.Insert returns.
            return new Result<ReadLogDto> { IsSucesso = true, ValueDto = _mapper.Map<ReadLogDto>(_repositorio.Insert(log)) };
        }

        public Result<ReadLogDto> Update(int id, UpdateLogDto dto)
        {
            Log? log = _repositorio.GetById(id);
            // A missing id gives a failed Result with a message naming the id and the Log table.
            if (log == null) return Consulta.Falha<ReadLogDto>($"Registro {id} não encontrado em Log.");

            // Map(dto, log) writes the DTO's mapped members onto the loaded instance, so members
            // the DTO does not map keep their stored values.
            _mapper.Map(dto, log);
            return new Result<ReadLogDto> { IsSucesso = true, ValueDto = _mapper.Map<ReadLogDto>(_repositorio.Update(log)) };
        }
    }

    public class LogProfile : Profile
    {
        public LogProfile()
        {
            CreateMap<Log, ReadLogDto>();
            CreateMap<CreateLogDto, Log>();
            CreateMap<UpdateLogDto, Log>();
        }
    }
}
