/*
 * Service contract for Cargo. It has a filtered listing with optional paging and ordering, lookup
 * by id, insert and update, and no delete. Both write methods take the acting user's id, which may
 * be null, and return a Result wrapping the read shape.
 */
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Ordenacoes;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.DTOs.Interfaces.Servicos
{
    public interface ICargoServico
    {
        RespostaPaginada<ReadCargoDto> Get(CargoFiltro? filtro, PaginacaoFiltroDto? paginacao = null, CargoOrdenacao? ordenacao = null);
        /// <summary>
        /// The nullable return allows for an id that matches no Cargo.
        /// </summary>
        ReadCargoDto? GetById(int id);
        Result<ReadCargoDto> Insert(CreateCargoDto dto, int? idUsuario);
        Result<ReadCargoDto> Update(int id, UpdateCargoDto dto, int? idUsuario);
    }
}
