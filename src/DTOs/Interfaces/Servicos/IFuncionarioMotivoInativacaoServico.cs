/*
 * Read-only contract for FuncionarioMotivoInativacao: a nullable lookup by id and an unpaged list
 * that takes a nullable ativo argument.
 */
using ValriRex.Foco.Backend.DTOs.DTOs;

namespace ValriRex.Foco.Backend.DTOs.Interfaces.Servicos
{
    public interface IFuncionarioMotivoInativacaoServico
    {
        ReadFuncionarioMotivoInativacaoDto? GetById(int id);
        IEnumerable<ReadFuncionarioMotivoInativacaoDto> GetTodos(bool? ativo);
    }
}
