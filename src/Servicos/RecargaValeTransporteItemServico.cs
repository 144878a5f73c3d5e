/*
 * Lists, creates and edits the items of a transit-pass top-up. Get filters by parent top-up, pass
 * and top-up status, sorts by Valor, Saldo or id, and pages through the base class. Besides the
 * full Update there are four narrow updates. Each takes its own DTO and goes through the same
 * AlterarDto helper. Which columns change therefore depends only on which profile map is used for
 * that DTO type.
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
    public class RecargaValeTransporteItemServico : BaseServico<Recargavaletransporteitem, ReadRecargaValeTransporteItemDto>, IRecargaValeTransporteItemServico
    {
        public RecargaValeTransporteItemServico(IBaseGeraLogRepositorio<Recargavaletransporteitem> repositorio, IMapper mapper) : base(repositorio, mapper) { }

        public RespostaPaginada<ReadRecargaValeTransporteItemDto> Get(RecargaValeTransporteItemFiltro? filtro, PaginacaoFiltroDto? paginacao = null, RecargaValeTransporteItemOrdenacao? ordenacao = null)
        {
            IQueryable<Recargavaletransporteitem> query = _repositorio.Get();
            // Filters by the parent top-up id, the usual way to list the items of one top-up.
            if (filtro?.IdRecarga != null) query = query.Where(x => x.IdRecarga == filtro.IdRecarga);
            if (filtro?.IdValeTransporte != null) query = query.Where(x => x.IdValeTransporte == filtro.IdValeTransporte);
            // IsRecarregado is three-state: null keeps every item, true or false keeps only that
            // status.
            if (filtro?.IsRecarregado != null) query = query.Where(x => x.IsRecarregado == filtro.IsRecarregado);

            bool isDecrescente = ordenacao?.IsDecrescente ?? false;
            // Valor and Saldo have explicit arms. Anything else, including a null ordenacao, sorts
            // by IdRecargaItem.
            query = ordenacao?.OrdenarPor switch
            {
                CampoOrdenacaoRecargaValeTransporteItem.Valor => query.Ordenar(x => x.Valor, isDecrescente),
                CampoOrdenacaoRecargaValeTransporteItem.Saldo => query.Ordenar(x => x.Saldo, isDecrescente),
                _ => query.Ordenar(x => x.IdRecargaItem, isDecrescente),
            };
            return Paginar(query, paginacao);
        }

        public Result<ReadRecargaValeTransporteItemDto> Insert(CreateRecargaValeTransporteItemDto dto, int? idUsuario) => InserirDto(dto, idUsuario);

        public Result<ReadRecargaValeTransporteItemDto> Update(int id, UpdateRecargaValeTransporteItemDto dto, int? idUsuario) => AlterarDto(id, dto, idUsuario);

        /// <summary>
        /// AlterarDto is generic over the DTO type, so the same helper serves every narrow update
        /// below; what gets written is set by the map for
        /// UpdateRecargaValeTransporteItemDto_Margem.
        /// </summary>
        public Result<ReadRecargaValeTransporteItemDto> Update_Margem(int id, UpdateRecargaValeTransporteItemDto_Margem dto, int? idUsuario) => AlterarDto(id, dto, idUsuario);

        public Result<ReadRecargaValeTransporteItemDto> Update_Observacao(int id, UpdateRecargaValeTransporteItemDto_Observacao dto, int? idUsuario) => AlterarDto(id, dto, idUsuario);

        public Result<ReadRecargaValeTransporteItemDto> Update_Recarregado(int id, UpdateRecargaValeTransporteItemDto_Recarregado dto, int? idUsuario) => AlterarDto(id, dto, idUsuario);

        /// <summary>
        /// Same path as the other narrow updates, keyed on the _Saldo DTO type.
        /// </summary>
        public Result<ReadRecargaValeTransporteItemDto> Update_Saldo(int id, UpdateRecargaValeTransporteItemDto_Saldo dto, int? idUsuario) => AlterarDto(id, dto, idUsuario);
    }

    public class RecargaValeTransporteItemProfile : Profile
    {
        public RecargaValeTransporteItemProfile()
        {
            // Read, create and full-update maps for the item entity.
            CreateMap<Recargavaletransporteitem, ReadRecargaValeTransporteItemDto>();
            CreateMap<CreateRecargaValeTransporteItemDto, Recargavaletransporteitem>();
            CreateMap<UpdateRecargaValeTransporteItemDto, Recargavaletransporteitem>();
            // One map per narrow update DTO. Without one, AutoMapper has no configuration for that
            // source type and the matching Update_ method fails when it runs.
            CreateMap<UpdateRecargaValeTransporteItemDto_Margem, Recargavaletransporteitem>();
            CreateMap<UpdateRecargaValeTransporteItemDto_Observacao, Recargavaletransporteitem>();
            CreateMap<UpdateRecargaValeTransporteItemDto_Recarregado, Recargavaletransporteitem>();
            CreateMap<UpdateRecargaValeTransporteItemDto_Saldo, Recargavaletransporteitem>();
        }
    }
}
