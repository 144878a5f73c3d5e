/*
 * Service and profile for companies. It offers a paged listing filtered by name, CNPJ text and
 * active flag, with ordering by name or id. A second, unpaged Get returns the full list ordered by
 * name. Insert and update map, save with the user id and reread through the base class.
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
    public class EmpresaServico : BaseServico<Empresa, ReadEmpresaDto>, IEmpresaServico
    {
        public EmpresaServico(IBaseGeraLogRepositorio<Empresa> repositorio, IMapper mapper) : base(repositorio, mapper) { }

        public RespostaPaginada<ReadEmpresaDto> Get(EmpresaFiltro? filtro, PaginacaoFiltroDto? paginacao = null, EmpresaOrdenacao? ordenacao = null)
        {
            IQueryable<Empresa> query = _repositorio.Get();
            // Name and CNPJ are substring matches and apply only when non-empty. Ativo applies
            // only when it is non-null.
            if (!string.IsNullOrEmpty(filtro?.Nome)) query = query.Where(x => x.Nome.Contains(filtro.Nome));
            if (!string.IsNullOrEmpty(filtro?.Cnpj)) query = query.Where(x => x.Cnpj.Contains(filtro.Cnpj));
            if (filtro?.Ativo != null) query = query.Where(x => x.Ativo == filtro.Ativo);

            bool isDecrescente = ordenacao?.IsDecrescente ?? false;
            // Only Nome is a named sort field. Anything else, including no ordering, sorts by
            // IdEmpresa, ascending unless IsDecrescente is set.
            query = ordenacao?.OrdenarPor switch
            {
                CampoOrdenacaoEmpresa.Nome => query.Ordenar(x => x.Nome, isDecrescente),
                _ => query.Ordenar(x => x.IdEmpresa, isDecrescente),
            };
            return Paginar(query, paginacao);
        }

        public Result<ReadEmpresaDto> Insert(CreateEmpresaDto dto, int? idUsuario) => InserirDto(dto, idUsuario);

        public Result<ReadEmpresaDto> Update(int id, UpdateEmpresaDto dto, int? idUsuario) => AlterarDto(id, dto, idUsuario);

        public IEnumerable<ReadEmpresaDto> Get(bool? ativo)
        {
            // Calls the paged Get without paging, so every matching company comes back ordered by
            // name ascending. A null ativo includes both active and inactive companies.
            return Get(new EmpresaFiltro { Ativo = ativo }, null, new EmpresaOrdenacao { OrdenarPor = CampoOrdenacaoEmpresa.Nome }).ListaOutputDto;
        }
    }

    public class EmpresaProfile : Profile
    {
        public EmpresaProfile()
        {
            CreateMap<Empresa, ReadEmpresaDto>();
            CreateMap<CreateEmpresaDto, Empresa>();
            CreateMap<UpdateEmpresaDto, Empresa>();
        }
    }
}
