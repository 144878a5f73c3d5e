/*
 * Service contract for Empresa–Departamento links. It offers filtered paging, lookup by id, insert
 * and delete, and no update.
 */
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.DTOs.Interfaces.Servicos
{
    public interface IEmpresaDepartamentoServico
    {
        RespostaPaginada<ReadEmpresaDepartamentoDto> Get(EmpresaDepartamentoFiltro? filtro, PaginacaoFiltroDto? paginacao = null);
        ReadEmpresaDepartamentoDto? GetById(int id);
        Result<ReadEmpresaDepartamentoDto> Insert(CreateEmpresaDepartamentoDto dto, int? idUsuario);
        Result Delete(int id, int? idUsuario);
    }
}
