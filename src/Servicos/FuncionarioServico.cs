/*
 * Service and profile for employees. The paged listing filters by name, CPF text and active flag,
 * and projects to ReadFuncionarioDto. Single reads, insert and update return
 * ReadFuncionarioDetalhesDto, the base class's read type. Insert marks the employee active before
 * saving. The two update overloads take either the create DTO or a DTO for the active flag.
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
    /// TRead is the detail DTO, so GetById and every insert or update result uses
    /// ReadFuncionarioDetalhesDto.
    /// </summary>
    public class FuncionarioServico : BaseServico<Funcionario, ReadFuncionarioDetalhesDto>, IFuncionarioServico
    {
        public FuncionarioServico(IBaseGeraLogRepositorio<Funcionario> repositorio, IMapper mapper) : base(repositorio, mapper) { }

        public RespostaPaginada<ReadFuncionarioDto> Get(FuncionarioFiltro? filtro, PaginacaoFiltroDto? paginacao = null, FuncionarioOrdenacao? ordenacao = null)
        {
            IQueryable<Funcionario> query = _repositorio.Get();
            // The name and CPF filters are substring matches, applied only when non-empty. Ativo
            // applies only when non-null.
            if (!string.IsNullOrEmpty(filtro?.NomeCompleto)) query = query.Where(x => x.NomeCompleto.Contains(filtro.NomeCompleto));
            if (!string.IsNullOrEmpty(filtro?.Cpf)) query = query.Where(x => x.Cpf.Contains(filtro.Cpf));
            if (filtro?.Ativo != null) query = query.Where(x => x.Ativo == filtro.Ativo);

            bool isDecrescente = ordenacao?.IsDecrescente ?? false;
            // Full name and admission date are named sort fields. Anything else sorts by
            // IdFuncionario.
            query = ordenacao?.OrdenarPor switch
            {
                CampoOrdenacaoFuncionario.NomeCompleto => query.Ordenar(x => x.NomeCompleto, isDecrescente),
                CampoOrdenacaoFuncionario.DataAdmissao => query.Ordenar(x => x.DataAdmissao, isDecrescente),
                _ => query.Ordenar(x => x.IdFuncionario, isDecrescente),
            };
            // This calls Consulta.Paginar directly, because the base Paginar would project to the
            // detail DTO instead of ReadFuncionarioDto.
            return Consulta.Paginar<Funcionario, ReadFuncionarioDto>(query, _mapper, paginacao);
        }

        /// <summary>
        /// O funcionário entra ativo.
        /// </summary>
        public Result<ReadFuncionarioDetalhesDto> Insert(CreateFuncionarioDto dto, int? idUsuario)
        {
            Funcionario funcionario = _mapper.Map<Funcionario>(dto);
            // This is set after mapping, so the new employee is always saved as active whatever
            // the DTO holds.
            funcionario.Ativo = true;
            return Resposta(_repositorio.Insert(funcionario, idUsuario));
        }

        /// <summary>
        /// A full update reuses the create DTO, mapping its members onto the loaded employee.
        /// </summary>
        public Result<ReadFuncionarioDetalhesDto> Update(int id, CreateFuncionarioDto dto, int? idUsuario) => AlterarDto(id, dto, idUsuario);

        /// <summary>
        /// This overload maps the active-flag DTO onto the loaded employee and then saves and
        /// rereads it like any other update.
        /// </summary>
        public Result<ReadFuncionarioDetalhesDto> Update(int id, UpdateAtivoFuncionarioDto dto, int? idUsuario) => AlterarDto(id, dto, idUsuario);
    }

    public class FuncionarioProfile : Profile
    {
        public FuncionarioProfile()
        {
            CreateMap<Funcionario, ReadFuncionarioDto>();
            // Both read DTOs map from the same entity: one for listings, one for detail reads.
            CreateMap<Funcionario, ReadFuncionarioDetalhesDto>();
            CreateMap<CreateFuncionarioDto, Funcionario>();
            CreateMap<UpdateAtivoFuncionarioDto, Funcionario>();
        }
    }
}
