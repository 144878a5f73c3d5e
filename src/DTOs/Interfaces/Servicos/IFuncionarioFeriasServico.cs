/*
 * Contract for the FuncionarioFerias service: a listing returned as RespostaPaginada, where the
 * filter may be null and paging and sorting may be left out, plus a nullable lookup by id and
 * Result-returning insert, update and delete that each take a nullable idUsuario.
 */
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Ordenacoes;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.DTOs.Interfaces.Servicos
{
    public interface IFuncionarioFeriasServico
    {
        RespostaPaginada<ReadFuncionarioFeriasDto> Get(FuncionarioFeriasFiltro? filtro, PaginacaoFiltroDto? paginacao = null, FuncionarioFeriasOrdenacao? ordenacao = null);
        ReadFuncionarioFeriasDto? GetById(int id);
        Result<ReadFuncionarioFeriasDto> Insert(CreateFuncionarioFeriasDto dto, int? idUsuario);
        Result Delete(int id, int? idUsuario);
        Result<ReadFuncionarioFeriasDto> Update(int id, UpdateFuncionarioFeriasDto dto, int? idUsuario);
    }
}
