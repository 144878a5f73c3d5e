/*
 * Service and profile for links between a company and a position. The listing narrows by either id
 * when one is given, orders by the link id and pages the result. Insert and update reuse the base
 * class flow that maps, saves with the user id and rereads.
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
    public class EmpresaCargoServico : BaseServico<EmpresaCargo, ReadEmpresaCargoDto>, IEmpresaCargoServico
    {
        public EmpresaCargoServico(IBaseGeraLogRepositorio<EmpresaCargo> repositorio, IMapper mapper) : base(repositorio, mapper) { }

        public RespostaPaginada<ReadEmpresaCargoDto> Get(EmpresaCargoFiltro? filtro, PaginacaoFiltroDto? paginacao = null)
        {
            IQueryable<EmpresaCargo> query = _repositorio.Get();
            // Each id filter applies only when set. Setting both combines them: IdEmpresa 2 with
            // IdCargo 5 returns only the rows that pair those two.
            if (filtro?.IdEmpresa != null) query = query.Where(x => x.IdEmpresa == filtro.IdEmpresa);
            if (filtro?.IdCargo != null) query = query.Where(x => x.IdCargo == filtro.IdCargo);
            // Ordering by the link's own id gives the page slicing a fixed order.
            query = query.OrderBy(x => x.IdEmpresaCargo);
            return Paginar(query, paginacao);
        }

        public Result<ReadEmpresaCargoDto> Insert(CreateEmpresaCargoDto dto, int? idUsuario) => InserirDto(dto, idUsuario);

        public Result<ReadEmpresaCargoDto> Update(int id, UpdateEmpresaCargoDto dto, int? idUsuario) => AlterarDto(id, dto, idUsuario);
    }

    public class EmpresaCargoProfile : Profile
    {
        public EmpresaCargoProfile()
        {
            CreateMap<EmpresaCargo, ReadEmpresaCargoDto>();
            CreateMap<CreateEmpresaCargoDto, EmpresaCargo>();
            CreateMap<UpdateEmpresaCargoDto, EmpresaCargo>();
        }
    }
}
