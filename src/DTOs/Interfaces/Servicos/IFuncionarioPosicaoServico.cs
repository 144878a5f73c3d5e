/*
 * Contract for FuncionarioPosicao records: lookup by position id, a list for one employee id with
 * an optional filter, and Result-returning insert, update and delete.
 */
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.DTOs.Interfaces.Servicos
{
    public interface IFuncionarioPosicaoServico
    {
        ReadFuncionarioPosicaoDto? GetByIdPosicao(int id);
        IEnumerable<ReadFuncionarioPosicaoDto> GetByIdFuncionario(int idFuncionario, FuncionarioPosicaoFiltro? filtro);
        /// <summary>
        /// Insert and Update also take isAgendar, a flag passed beside the DTO, and the acting
        /// user's nullable id.
        /// </summary>
        Result<ReadFuncionarioPosicaoDto> Insert(CreateFuncionarioPosicaoDto dto, bool isAgendar, int? idUsuario);
        Result<ReadFuncionarioPosicaoDto> Update(int id, UpdateFuncionarioPosicaoDto dto, bool isAgendar, int? idUsuario);
        Result Delete(int id, int? idUsuario);
    }
}
