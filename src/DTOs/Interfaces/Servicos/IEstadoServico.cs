using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.DTOs.Interfaces.Servicos
{
    public interface IEstadoServico
    {
        ReadEstadoDto? GetById(int id);
        IEnumerable<ReadEstadoDto> GetTodos(int? idPais);
    }
}
