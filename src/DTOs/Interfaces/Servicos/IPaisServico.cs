/*
 * Read-only contract for Pais: a nullable lookup by id and an unpaged list of all.
 */
using ValriRex.Foco.Backend.DTOs.DTOs;

namespace ValriRex.Foco.Backend.DTOs.Interfaces.Servicos
{
    public interface IPaisServico
    {
        ReadPaisDto? GetById(int id);
        IEnumerable<ReadPaisDto> GetTodos();
    }
}
