/*
 * Read-only lookup of states, optionally limited to one country id and sorted by name, with the
 * profile mapping the entity to its read DTO.
 */
using AutoMapper;
using ValriRex.Foco.Backend.Dominio.Entidades;
using ValriRex.Foco.Backend.Dominio.Interfaces.Repositorios;
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Interfaces.Servicos;

namespace ValriRex.Foco.Backend.Servicos.Servicos
{
    public class EstadoServico : BaseServico<Estado, ReadEstadoDto>, IEstadoServico
    {
        public EstadoServico(IBaseGeraLogRepositorio<Estado> repositorio, IMapper mapper) : base(repositorio, mapper) { }

        public IEnumerable<ReadEstadoDto> GetTodos(int? idPais)
        {
            // A null idPais makes the condition true for every row, so states from all countries
            // are listed.
            return _mapper.ProjectTo<ReadEstadoDto>(_repositorio.Get().Where(x => idPais == null || x.IdPais == idPais).OrderBy(x => x.Nome)).ToList();
        }
    }

    public class EstadoProfile : Profile
    {
        public EstadoProfile()
        {
            CreateMap<Estado, ReadEstadoDto>();
        }
    }
}
