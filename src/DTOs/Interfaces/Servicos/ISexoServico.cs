/*
 * Read-only contract for Sexo: a nullable lookup by id and a list of all.
 */
using ValriRex.Foco.Backend.DTOs.DTOs;

namespace ValriRex.Foco.Backend.DTOs.Interfaces.Servicos
{
    public interface ISexoServico
    {
        ReadSexoDto? GetById(int id);
        IEnumerable<ReadSexoDto> GetTodos();
    }
}
