using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.DTOs.Interfaces.Servicos
{
    public interface IEscolaridadeServico
    {
        ReadEscolaridadeDto? GetById(int id);
        IEnumerable<ReadEscolaridadeDto> Get();
    }
}
