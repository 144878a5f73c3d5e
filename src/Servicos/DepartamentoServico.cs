/*
 * Service and profile for departments. It offers a paged listing filtered by description text, and
 * insert and update routed through the base class, which maps the DTO, saves it with the user id
 * and returns the reread record. Deletion comes from the inherited Delete.
 */
using AutoMapper;
using ValriRex.Foco.Backend.Dominio.Entidades;
using ValriRex.Foco.Backend.Dominio.Interfaces.Repositorios;
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Interfaces.Servicos;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.Servicos.Servicos
{
    public class DepartamentoServico : BaseServico<Departamento, ReadDepartamentoDto>, IDepartamentoServico
    {
        public DepartamentoServico(IBaseGeraLogRepositorio<Departamento> repositorio, IMapper mapper) : base(repositorio, mapper) { }

        public RespostaPaginada<ReadDepartamentoDto> Get(DepartamentoFiltro? filtro, PaginacaoFiltroDto? paginacao = null)
        {
            IQueryable<Departamento> query = _repositorio.Get();
            // The filter applies only when the text is non-empty, and it matches any description
            // containing it.
            if (!string.IsNullOrEmpty(filtro?.Descricao)) query = query.Where(x => x.Descricao.Contains(filtro.Descricao));
            // A fixed ordering by id gives Paginar a deterministic row order to slice into pages.
            query = query.OrderBy(x => x.IdDepartamento);
            return Paginar(query, paginacao);
        }

        public Result<ReadDepartamentoDto> Insert(CreateDepartamentoDto dto, int? idUsuario) => InserirDto(dto, idUsuario);

        public Result<ReadDepartamentoDto> Update(int id, UpdateDepartamentoDto dto, int? idUsuario) => AlterarDto(id, dto, idUsuario);
    }

    /// <summary>
    /// Maps the entity to the read DTO for projection, and both write DTOs to the entity for insert
    /// and update.
    /// </summary>
    public class DepartamentoProfile : Profile
    {
        public DepartamentoProfile()
        {
            CreateMap<Departamento, ReadDepartamentoDto>();
            CreateMap<CreateDepartamentoDto, Departamento>();
            CreateMap<UpdateDepartamentoDto, Departamento>();
        }
    }
}
