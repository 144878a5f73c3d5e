/*
 * Lists, creates and updates card-type records for the employee transit pass. Get starts from the
 * repository query and applies the description and active filters only when they are given. It
 * then sorts by description or by IdTipoCartao and pages the result through the base class. Insert
 * and Update hand their DTOs to the base helpers unchanged. The profile registers the maps those
 * calls depend on.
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
    public class FuncionarioValeTransporteTipoCartaoServico : BaseServico<Funcionariovaletransportetipocartao, ReadFuncionarioValeTransporteTipoCartaoDto>, IFuncionarioValeTransporteTipoCartaoServico
    {
        public FuncionarioValeTransporteTipoCartaoServico(IBaseGeraLogRepositorio<Funcionariovaletransportetipocartao> repositorio, IMapper mapper) : base(repositorio, mapper) { }

        public RespostaPaginada<ReadFuncionarioValeTransporteTipoCartaoDto> Get(FuncionarioValeTransporteTipoCartaoFiltro? filtro, PaginacaoFiltroDto? paginacao = null, FuncionarioValeTransporteTipoCartaoOrdenacao? ordenacao = null)
        {
            IQueryable<Funcionariovaletransportetipocartao> query = _repositorio.Get();
            // Substring match on Descricao. A null filter object or an empty Descricao leaves the
            // query unfiltered.
            if (!string.IsNullOrEmpty(filtro?.Descricao)) query = query.Where(x => x.Descricao.Contains(filtro.Descricao));
            // Ativo is nullable here, so null means "both active and inactive" rather than
            // "inactive".
            if (filtro?.Ativo != null) query = query.Where(x => x.Ativo == filtro.Ativo);

            bool isDecrescente = ordenacao?.IsDecrescente ?? false;
            // Only Descricao has its own arm. A missing ordenacao, or any other field, sorts by
            // IdTipoCartao, ascending unless IsDecrescente is true.
            query = ordenacao?.OrdenarPor switch
            {
                CampoOrdenacaoFuncionarioValeTransporteTipoCartao.Descricao => query.Ordenar(x => x.Descricao, isDecrescente),
                _ => query.Ordenar(x => x.IdTipoCartao, isDecrescente),
            };
            return Paginar(query, paginacao);
        }

        public Result<ReadFuncionarioValeTransporteTipoCartaoDto> Insert(CreateFuncionarioValeTransporteTipoCartaoDto dto, int? idUsuario) => InserirDto(dto, idUsuario);

        public Result<ReadFuncionarioValeTransporteTipoCartaoDto> Update(int id, UpdateFuncionarioValeTransporteTipoCartaoDto dto, int? idUsuario) => AlterarDto(id, dto, idUsuario);
    }

    public class FuncionarioValeTransporteTipoCartaoProfile : Profile
    {
        public FuncionarioValeTransporteTipoCartaoProfile()
        {
            // Each create and update DTO needs its own map to the entity for InserirDto and
            // AlterarDto to convert it.
            CreateMap<Funcionariovaletransportetipocartao, ReadFuncionarioValeTransporteTipoCartaoDto>();
            CreateMap<CreateFuncionarioValeTransporteTipoCartaoDto, Funcionariovaletransportetipocartao>();
            CreateMap<UpdateFuncionarioValeTransporteTipoCartaoDto, Funcionariovaletransportetipocartao>();
        }
    }
}
