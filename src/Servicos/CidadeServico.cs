/*
 * Read-only lookup of cities, optionally limited to one state abbreviation and sorted by name. The
 * profile maps the entity to its read DTO.
 */
using AutoMapper;
using ValriRex.Foco.Backend.Dominio.Entidades;
using ValriRex.Foco.Backend.Dominio.Interfaces.Repositorios;
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Interfaces.Servicos;

namespace ValriRex.Foco.Backend.Servicos.Servicos
{
    public class CidadeServico : BaseServico<Cidade, ReadCidadeDto>, ICidadeServico
    {
        public CidadeServico(IBaseGeraLogRepositorio<Cidade> repositorio, IMapper mapper) : base(repositorio, mapper) { }

        public IEnumerable<ReadCidadeDto> GetTodos(string? uf)
        {
            // A null or empty uf makes the condition true for every row, so all cities are
            // returned. Otherwise the match on Estado.Sigla is exact.
            return _mapper.ProjectTo<ReadCidadeDto>(_repositorio.Get().Where(x => string.IsNullOrEmpty(uf) || x.Estado.Sigla == uf).OrderBy(x => x.Nome)).ToList();
        }
    }

    public class CidadeProfile : Profile
    {
        public CidadeProfile()
        {
            CreateMap<Cidade, ReadCidadeDto>();
        }
    }
}
