using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.DTOs.Interfaces.Servicos
{
    public interface IFuncionarioDependenteTipoServico
    {
        ReadFuncionarioDependenteTipoDto? GetById(int id);
        IEnumerable<ReadFuncionarioDependenteTipoDto> GetTodos();
    }
}
