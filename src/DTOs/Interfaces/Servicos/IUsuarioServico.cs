/*
 * Contract for users read as ReadUsuarioDto_Perfil: a paged listing, a lookup, an insert, an
 * update and a generic Map helper.
 */
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Ordenacoes;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.DTOs.Interfaces.Servicos
{
    public interface IUsuarioServico
    {
        RespostaPaginada<ReadUsuarioDto_Perfil> Get(UsuarioFiltro? filtro, PaginacaoFiltroDto? paginacao = null, UsuarioOrdenacao? ordenacao = null);
        ReadUsuarioDto_Perfil? GetById(int id);
        /// <summary>
        /// Insert takes an explicit id besides the DTO and the acting idUsuario.
        /// </summary>
        Result<ReadUsuarioDto_Perfil> Insert(int id, CreateUsuarioDto_Perfil dto, int? idUsuario);
        Result<ReadUsuarioDto_Perfil> Update(int id, UpdateUsuarioDto_ComId dto, int? idUsuario);
        /// <summary>
        /// Map turns any TOrigem into a TDestino, and the caller chooses both types.
        /// </summary>
        TDestino Map<TOrigem, TDestino>(TOrigem origem);
    }
}
