/*
 * Service and AutoMapper profile for Cargo records. It offers a filtered, ordered, paged listing,
 * plus insert and update that use the base class's map, save and reread flow. The profile supplies
 * the maps those calls need: entity to read DTO for projection, and each write DTO to the entity.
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
    public class CargoServico : BaseServico<Cargo, ReadCargoDto>, ICargoServico
    {
        public CargoServico(IBaseGeraLogRepositorio<Cargo> repositorio, IMapper mapper) : base(repositorio, mapper) { }

        public RespostaPaginada<ReadCargoDto> Get(CargoFiltro? filtro, PaginacaoFiltroDto? paginacao = null, CargoOrdenacao? ordenacao = null)
        {
            IQueryable<Cargo> query = _repositorio.Get();
            // A null or empty description leaves the listing unfiltered. Otherwise the listing
            // keeps only rows whose description contains the text.
            if (!string.IsNullOrEmpty(filtro?.Descricao)) query = query.Where(x => x.Descricao.Contains(filtro.Descricao));

            bool isDecrescente = ordenacao?.IsDecrescente ?? false;
            // A null ordering, or any field other than Descricao, falls back to the id, so paging
            // always slices an ordered query. The direction defaults to ascending.
            query = ordenacao?.OrdenarPor switch
            {
                CampoOrdenacaoCargo.Descricao => query.Ordenar(x => x.Descricao, isDecrescente),
                _ => query.Ordenar(x => x.IdCargo, isDecrescente),
            };
            return Paginar(query, paginacao);
        }

        public Result<ReadCargoDto> Insert(CreateCargoDto dto, int? idUsuario) => InserirDto(dto, idUsuario);

        public Result<ReadCargoDto> Update(int id, UpdateCargoDto dto, int? idUsuario) => AlterarDto(id, dto, idUsuario);
    }

    public class CargoProfile : Profile
    {
        public CargoProfile()
        {
            CreateMap<Cargo, ReadCargoDto>();
            CreateMap<CreateCargoDto, Cargo>();
            CreateMap<UpdateCargoDto, Cargo>();
        }
    }
}
