using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.DTOs.Interfaces.Servicos
{
    public interface IEstadoCivilServico
    {
        ReadEstadoCivilDto? GetById(int id);
        IEnumerable<ReadEstadoCivilDto> GetTodos();
    }
}
