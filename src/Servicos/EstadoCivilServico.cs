/*
 * Read-only list of marital statuses in id order, with the profile mapping the entity to its read
 * DTO.
 */
using AutoMapper;
using ValriRex.Foco.Backend.Dominio.Entidades;
using ValriRex.Foco.Backend.Dominio.Interfaces.Repositorios;
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Interfaces.Servicos;

namespace ValriRex.Foco.Backend.Servicos.Servicos
{
    public class EstadoCivilServico : BaseServico<EstadoCivil, ReadEstadoCivilDto>, IEstadoCivilServico
    {
        public EstadoCivilServico(IBaseGeraLogRepositorio<EstadoCivil> repositorio, IMapper mapper) : base(repositorio, mapper) { }

        public IEnumerable<ReadEstadoCivilDto> GetTodos()
        {
            // The whole table is projected and materialized at once, since nothing filters or
            // pages it.
            return _mapper.ProjectTo<ReadEstadoCivilDto>(_repositorio.Get().OrderBy(x => x.IdEstadoCivil)).ToList();
        }
    }

    public class EstadoCivilProfile : Profile
    {
        public EstadoCivilProfile()
        {
            CreateMap<EstadoCivil, ReadEstadoCivilDto>();
        }
    }
}
