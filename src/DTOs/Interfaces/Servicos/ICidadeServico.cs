/*
 * Lookup contract for Cidade: one by id, or all cities with an optional uf argument.
 */
using ValriRex.Foco.Backend.DTOs.DTOs;

namespace ValriRex.Foco.Backend.DTOs.Interfaces.Servicos
{
    public interface ICidadeServico
    {
        ReadCidadeDto? GetById(int id);
        IEnumerable<ReadCidadeDto> GetTodos(string? uf);
    }
}
