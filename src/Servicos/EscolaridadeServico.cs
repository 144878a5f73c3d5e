/*
 * Read-only list of education levels, returned in id order, with the profile mapping the entity to
 * its read DTO.
 */
using AutoMapper;
using ValriRex.Foco.Backend.Dominio.Entidades;
using ValriRex.Foco.Backend.Dominio.Interfaces.Repositorios;
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Interfaces.Servicos;

namespace ValriRex.Foco.Backend.Servicos.Servicos
{
    public class EscolaridadeServico : BaseServico<Escolaridade, ReadEscolaridadeDto>, IEscolaridadeServico
    {
        public EscolaridadeServico(IBaseGeraLogRepositorio<Escolaridade> repositorio, IMapper mapper) : base(repositorio, mapper) { }

        public IEnumerable<ReadEscolaridadeDto> Get()
        {
            // Without a filter or paging, the whole table is read and materialized in a single
            // query.
            return _mapper.ProjectTo<ReadEscolaridadeDto>(_repositorio.Get().OrderBy(x => x.IdEscolaridade)).ToList();
        }
    }

    public class EscolaridadeProfile : Profile
    {
        public EscolaridadeProfile()
        {
            CreateMap<Escolaridade, ReadEscolaridadeDto>();
        }
    }
}
