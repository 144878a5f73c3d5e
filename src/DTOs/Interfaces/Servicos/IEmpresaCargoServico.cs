/*
 * Service contract for Empresa–Cargo links. It offers filtered paging, lookup by id, insert,
 * update and delete. Every write takes the acting user's id, which may be null.
 */
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.DTOs.Interfaces.Servicos
{
    public interface IEmpresaCargoServico
    {
        RespostaPaginada<ReadEmpresaCargoDto> Get(EmpresaCargoFiltro? filtro, PaginacaoFiltroDto? paginacao = null);
        ReadEmpresaCargoDto? GetById(int id);
        Result<ReadEmpresaCargoDto> Insert(CreateEmpresaCargoDto dto, int? idUsuario);
        Result<ReadEmpresaCargoDto> Update(int id, UpdateEmpresaCargoDto dto, int? idUsuario);
        /// <summary>
        /// Returns a plain Result with no payload, because nothing is left to read back after a
        /// delete.
        /// </summary>
        Result Delete(int id, int? idUsuario);
    }
}
