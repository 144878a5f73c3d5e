/*
 * Lookup contract for EstadoCivil: one by id, or the full list.
 */
using ValriRex.Foco.Backend.DTOs.DTOs;

namespace ValriRex.Foco.Backend.DTOs.Interfaces.Servicos
{
    public interface IEstadoCivilServico
    {
        ReadEstadoCivilDto? GetById(int id);
        IEnumerable<ReadEstadoCivilDto> GetTodos();
    }
}
