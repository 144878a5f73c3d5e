/*
 * Service contract for Departamento. It has a filtered, optionally paged listing with no ordering
 * parameter, lookup by id, insert and update. Writes take a nullable acting user id.
 */
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.DTOs.Interfaces.Servicos
{
    public interface IDepartamentoServico
    {
        RespostaPaginada<ReadDepartamentoDto> Get(DepartamentoFiltro? filtro, PaginacaoFiltroDto? paginacao = null);
        ReadDepartamentoDto? GetById(int id);
        Result<ReadDepartamentoDto> Insert(CreateDepartamentoDto dto, int? idUsuario);
        Result<ReadDepartamentoDto> Update(int id, UpdateDepartamentoDto dto, int? idUsuario);
    }
}
