/*
 * Read-only list of dependent types in id order, with the profile mapping the entity to its read
 * DTO. Dependent records refer to these through IdDependenteTipo.
 */
using AutoMapper;
using ValriRex.Foco.Backend.Dominio.Entidades;
using ValriRex.Foco.Backend.Dominio.Interfaces.Repositorios;
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Interfaces.Servicos;

namespace ValriRex.Foco.Backend.Servicos.Servicos
{
    public class FuncionarioDependenteTipoServico : BaseServico<FuncionarioDependenteTipo, ReadFuncionarioDependenteTipoDto>, IFuncionarioDependenteTipoServico
    {
        public FuncionarioDependenteTipoServico(IBaseGeraLogRepositorio<FuncionarioDependenteTipo> repositorio, IMapper mapper) : base(repositorio, mapper) { }

        public IEnumerable<ReadFuncionarioDependenteTipoDto> GetTodos()
        {
            // Every row is returned, so callers get the complete set of types without paging.
            return _mapper.ProjectTo<ReadFuncionarioDependenteTipoDto>(_repositorio.Get().OrderBy(x => x.IdDependenteTipo)).ToList();
        }
    }

    public class FuncionarioDependenteTipoProfile : Profile
    {
        public FuncionarioDependenteTipoProfile()
        {
            CreateMap<FuncionarioDependenteTipo, ReadFuncionarioDependenteTipoDto>();
        }
    }
}
