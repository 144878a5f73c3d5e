/*
 * Lists, creates and updates transit-pass top-ups. Get and GetByPeriodo share the static Consultar
 * helper for the description and active filters and for the ordering. GetByPeriodo first narrows
 * the repository query to top-ups whose period overlaps the filter's period. Get never reads the
 * filter's dates. Both results are paged through the base class.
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
    public class RecargaValeTransporteServico : BaseServico<Recargavaletransporte, ReadRecargaValeTransporteDto>, IRecargaValeTransporteServico
    {
        public RecargaValeTransporteServico(IBaseGeraLogRepositorio<Recargavaletransporte> repositorio, IMapper mapper) : base(repositorio, mapper) { }

        public RespostaPaginada<ReadRecargaValeTransporteDto> Get(RecargaValeTransporteFiltro? filtro, PaginacaoFiltroDto? paginacao = null, RecargaValeTransporteOrdenacao? ordenacao = null)
        {
            // Consultar is applied to the whole repository query, so DataInicio and DataFim in
            // filtro are ignored here.
            return Paginar(Consultar(_repositorio.Get(), filtro, ordenacao), paginacao);
        }

        /// <summary>
        /// As recargas cujo período (DataInicio a DataFim) encontra o período do filtro.
        /// </summary>
        public RespostaPaginada<ReadRecargaValeTransporteDto> GetByPeriodo(RecargaValeTransporteFiltro? filtro, PaginacaoFiltroDto? paginacao = null, RecargaValeTransporteOrdenacao? ordenacao = null)
        {
            IQueryable<Recargavaletransporte> query = _repositorio.Get();
            // Overlap test on closed intervals: a top-up is kept when it starts no later than the
            // filter's end and ends no earlier than the filter's start. For a top-up from 1 to 10,
            // a filter from 5 to 20 keeps it (1 <= 20 and 10 >= 5), while a filter from 11 to 20
            // drops it because 10 >= 11 fails.
            if (filtro?.DataFim != null) query = query.Where(x => x.DataInicio <= filtro.DataFim);
            // Each bound applies on its own. With only DataInicio set, every top-up still running
            // on or after that date is kept.
            if (filtro?.DataInicio != null) query = query.Where(x => x.DataFim >= filtro.DataInicio);
            return Paginar(Consultar(query, filtro, ordenacao), paginacao);
        }

        /// <summary>
        /// Static and stateless: it only adds conditions and an ordering to the query it is given,
        /// so it can be chained after the period filter.
        /// </summary>
        private static IQueryable<Recargavaletransporte> Consultar(IQueryable<Recargavaletransporte> query, RecargaValeTransporteFiltro? filtro, RecargaValeTransporteOrdenacao? ordenacao)
        {
            if (!string.IsNullOrEmpty(filtro?.Descricao)) query = query.Where(x => x.Descricao.Contains(filtro.Descricao));
            if (filtro?.Ativo != null) query = query.Where(x => x.Ativo == filtro.Ativo);

            bool isDecrescente = ordenacao?.IsDecrescente ?? false;
            // Unmatched or missing ordering sorts by IdRecarga, ascending unless IsDecrescente is
            // true.
            return ordenacao?.OrdenarPor switch
            {
                CampoOrdenacaoRecargaValeTransporte.DataInicio => query.Ordenar(x => x.DataInicio, isDecrescente),
                CampoOrdenacaoRecargaValeTransporte.Descricao => query.Ordenar(x => x.Descricao, isDecrescente),
                _ => query.Ordenar(x => x.IdRecarga, isDecrescente),
            };
        }

        public Result<ReadRecargaValeTransporteDto> Insert(CreateRecargaValeTransporteDto dto, int? idUsuario) => InserirDto(dto, idUsuario);

        public Result<ReadRecargaValeTransporteDto> Update(int id, UpdateRecargaValeTransporteDto dto, int? idUsuario) => AlterarDto(id, dto, idUsuario);

        /// <summary>
        /// Narrow update that goes through the same AlterarDto; the _Ativo map below decides which
        /// columns it writes.
        /// </summary>
        public Result<ReadRecargaValeTransporteDto> Update_Ativo(int id, UpdateRecargaValeTransporteDto_Ativo dto, int? idUsuario) => AlterarDto(id, dto, idUsuario);
    }

    public class RecargaValeTransporteProfile : Profile
    {
        public RecargaValeTransporteProfile()
        {
            CreateMap<Recargavaletransporte, ReadRecargaValeTransporteDto>();
            CreateMap<CreateRecargaValeTransporteDto, Recargavaletransporte>();
            CreateMap<UpdateRecargaValeTransporteDto, Recargavaletransporte>();
            // Required by Update_Ativo; without this map that call has no conversion from its DTO.
            CreateMap<UpdateRecargaValeTransporteDto_Ativo, Recargavaletransporte>();
        }
    }
}
