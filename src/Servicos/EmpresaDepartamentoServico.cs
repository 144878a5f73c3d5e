/*
 * Service and profile for links between a company and a department. It provides a paged listing
 * narrowed by either id, and insertion through the base class. This service exposes no update, so
 * the profile maps only the create DTO; removal uses the inherited Delete.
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
    public class EmpresaDepartamentoServico : BaseServico<EmpresaDepartamento, ReadEmpresaDepartamentoDto>, IEmpresaDepartamentoServico
    {
        public EmpresaDepartamentoServico(IBaseGeraLogRepositorio<EmpresaDepartamento> repositorio, IMapper mapper) : base(repositorio, mapper) { }

        public RespostaPaginada<ReadEmpresaDepartamentoDto> Get(EmpresaDepartamentoFiltro? filtro, PaginacaoFiltroDto? paginacao = null)
        {
            IQueryable<EmpresaDepartamento> query = _repositorio.Get();
            // The company and department filters are independent and combine when both are given.
            // A null filter object skips both.
            if (filtro?.IdEmpresa != null) query = query.Where(x => x.IdEmpresa == filtro.IdEmpresa);
            if (filtro?.IdDepartamento != null) query = query.Where(x => x.IdDepartamento == filtro.IdDepartamento);
            // Ordering by the link id keeps the page slices in a fixed order.
            query = query.OrderBy(x => x.IdEmpresaDepartamento);
            return Paginar(query, paginacao);
        }

        public Result<ReadEmpresaDepartamentoDto> Insert(CreateEmpresaDepartamentoDto dto, int? idUsuario) => InserirDto(dto, idUsuario);
    }

    /// <summary>
    /// Only the read and create maps are registered, matching the operations this service offers.
    /// </summary>
    public class EmpresaDepartamentoProfile : Profile
    {
        public EmpresaDepartamentoProfile()
        {
            CreateMap<EmpresaDepartamento, ReadEmpresaDepartamentoDto>();
            CreateMap<CreateEmpresaDepartamentoDto, EmpresaDepartamento>();
        }
    }
}
