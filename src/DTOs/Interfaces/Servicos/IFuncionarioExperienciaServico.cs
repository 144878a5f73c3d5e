/*
 * Service contract for Experiencia records. It offers filtered paging with ordering, lookup by id,
 * insert, full update and delete.
 */
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Ordenacoes;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.DTOs.Interfaces.Servicos
{
    public interface IFuncionarioExperienciaServico
    {
        RespostaPaginada<ReadFuncionarioExperienciaDto> Get(FuncionarioExperienciaFiltro? filtro, PaginacaoFiltroDto? paginacao = null, FuncionarioExperienciaOrdenacao? ordenacao = null);
        ReadFuncionarioExperienciaDto? GetById(int id);
        Result<ReadFuncionarioExperienciaDto> Insert(CreateFuncionarioExperienciaDto dto, int? idUsuario);
        Result<ReadFuncionarioExperienciaDto> Update(int id, UpdateFuncionarioExperienciaDto dto, int? idUsuario);
        Result Delete(int id, int? idUsuario);
        /// <summary>
        /// Overload of Update selected by its DTO type. It changes only IsEfetivado, whereas the
        /// full Update above replaces every field.
        /// </summary>
        Result<ReadFuncionarioExperienciaDto> Update(int id, UpdateEfetivadoFuncionarioExperienciaDto dto, int? idUsuario);
    }
}
