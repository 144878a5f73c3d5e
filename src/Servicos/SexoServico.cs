/*
 * Returns every sex record, unpaged, as read DTOs. The profile's read map drives the projection.
 */
using AutoMapper;
using ValriRex.Foco.Backend.Dominio.Entidades;
using ValriRex.Foco.Backend.Dominio.Interfaces.Repositorios;
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Interfaces.Servicos;

namespace ValriRex.Foco.Backend.Servicos.Servicos
{
    public class SexoServico : BaseServico<Sexo, ReadSexoDto>, ISexoServico
    {
        public SexoServico(IBaseGeraLogRepositorio<Sexo> repositorio, IMapper mapper) : base(repositorio, mapper) { }

        public IEnumerable<ReadSexoDto> GetTodos()
        {
            // Sorted by IdSexo rather than by a name, then projected and run with ToList.
            return _mapper.ProjectTo<ReadSexoDto>(_repositorio.Get().OrderBy(x => x.IdSexo)).ToList();
        }
    }

    public class SexoProfile : Profile
    {
        public SexoProfile()
        {
            CreateMap<Sexo, ReadSexoDto>();
        }
    }
}
