/*
 * Lookup contract for Escolaridade: one by id, or the full list.
 */
using ValriRex.Foco.Backend.DTOs.DTOs;

namespace ValriRex.Foco.Backend.DTOs.Interfaces.Servicos
{
    public interface IEscolaridadeServico
    {
        ReadEscolaridadeDto? GetById(int id);
        IEnumerable<ReadEscolaridadeDto> Get();
    }
}
