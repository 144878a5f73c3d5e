/*
 * Lookup contract for Estado: one by id, or all with an optional idPais.
 */
using ValriRex.Foco.Backend.DTOs.DTOs;

namespace ValriRex.Foco.Backend.DTOs.Interfaces.Servicos
{
    public interface IEstadoServico
    {
        ReadEstadoDto? GetById(int id);
        IEnumerable<ReadEstadoDto> GetTodos(int? idPais);
    }
}
