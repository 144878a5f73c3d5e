/*
 * Lookup contract for dependent types: one by id, or the full list.
 */
using ValriRex.Foco.Backend.DTOs.DTOs;

namespace ValriRex.Foco.Backend.DTOs.Interfaces.Servicos
{
    public interface IFuncionarioDependenteTipoServico
    {
        ReadFuncionarioDependenteTipoDto? GetById(int id);
        IEnumerable<ReadFuncionarioDependenteTipoDto> GetTodos();
    }
}
