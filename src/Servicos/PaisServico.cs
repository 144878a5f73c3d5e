/*
 * Returns every country, unpaged, as read DTOs. The profile's single read map is what ProjectTo
 * uses.
 */
using AutoMapper;
using ValriRex.Foco.Backend.Dominio.Entidades;
using ValriRex.Foco.Backend.Dominio.Interfaces.Repositorios;
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Interfaces.Servicos;

namespace ValriRex.Foco.Backend.Servicos.Servicos
{
    public class PaisServico : BaseServico<Pais, ReadPaisDto>, IPaisServico
    {
        public PaisServico(IBaseGeraLogRepositorio<Pais> repositorio, IMapper mapper) : base(repositorio, mapper) { }

        public IEnumerable<ReadPaisDto> GetTodos()
        {
            // Sorts by Nome in the query, projects to ReadPaisDto with ProjectTo, and ToList runs
            // the query before returning.
            return _mapper.ProjectTo<ReadPaisDto>(_repositorio.Get().OrderBy(x => x.Nome)).ToList();
        }
    }

    public class PaisProfile : Profile
    {
        public PaisProfile()
        {
            CreateMap<Pais, ReadPaisDto>();
        }
    }
}
