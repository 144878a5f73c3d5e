/*
 * Service contract for Empresa. It has a paged, ordered and filtered listing, lookup by id, insert
 * and update, plus an unpaged overload filtered only by Ativo.
 */
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Ordenacoes;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.DTOs.Interfaces.Servicos
{
    public interface IEmpresaServico
    {
        RespostaPaginada<ReadEmpresaDto> Get(EmpresaFiltro? filtro, PaginacaoFiltroDto? paginacao = null, EmpresaOrdenacao? ordenacao = null);
        ReadEmpresaDto? GetById(int id);
        Result<ReadEmpresaDto> Insert(CreateEmpresaDto dto, int? idUsuario);
        Result<ReadEmpresaDto> Update(int id, UpdateEmpresaDto dto, int? idUsuario);
        /// <summary>
        /// Overload of Get that returns a plain sequence with no paging. Its nullable ativo
        /// argument is the only criterion.
        /// </summary>
        IEnumerable<ReadEmpresaDto> Get(bool? ativo);
    }
}
