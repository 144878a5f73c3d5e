/*
 * Read-only list of reasons for inactivating employees. The list can be limited to active or
 * inactive entries and is sorted by description, with the profile mapping the entity to its read
 * DTO.
 */
using AutoMapper;
using ValriRex.Foco.Backend.Dominio.Entidades;
using ValriRex.Foco.Backend.Dominio.Interfaces.Repositorios;
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Interfaces.Servicos;

namespace ValriRex.Foco.Backend.Servicos.Servicos
{
    public class FuncionarioMotivoInativacaoServico : BaseServico<FuncionarioMotivoInativacao, ReadFuncionarioMotivoInativacaoDto>, IFuncionarioMotivoInativacaoServico
    {
        public FuncionarioMotivoInativacaoServico(IBaseGeraLogRepositorio<FuncionarioMotivoInativacao> repositorio, IMapper mapper) : base(repositorio, mapper) { }

        public IEnumerable<ReadFuncionarioMotivoInativacaoDto> GetTodos(bool? ativo)
        {
            // A null ativo makes the condition true for every row, so both active and inactive
            // reasons are listed.
            return _mapper.ProjectTo<ReadFuncionarioMotivoInativacaoDto>(_repositorio.Get().Where(x => ativo == null || x.Ativo == ativo).OrderBy(x => x.Descricao)).ToList();
        }
    }

    public class FuncionarioMotivoInativacaoProfile : Profile
    {
        public FuncionarioMotivoInativacaoProfile()
        {
            CreateMap<FuncionarioMotivoInativacao, ReadFuncionarioMotivoInativacaoDto>();
        }
    }
}
