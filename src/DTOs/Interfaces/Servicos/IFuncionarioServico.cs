/*
 * Contract for the Funcionario service: the paged listing returns ReadFuncionarioDto, while the
 * lookup, the insert and both updates return ReadFuncionarioDetalhesDto instead.
 */
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Ordenacoes;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.DTOs.Interfaces.Servicos
{
    public interface IFuncionarioServico
    {
        RespostaPaginada<ReadFuncionarioDto> Get(FuncionarioFiltro? filtro, PaginacaoFiltroDto? paginacao = null, FuncionarioOrdenacao? ordenacao = null);
        ReadFuncionarioDetalhesDto? GetById(int id);
        Result<ReadFuncionarioDetalhesDto> Insert(CreateFuncionarioDto dto, int? idUsuario);
        /// <summary>
        /// Update is overloaded: this one takes the same CreateFuncionarioDto as Insert, and the
        /// next takes UpdateAtivoFuncionarioDto; the DTO's static type picks the overload.
        /// </summary>
        Result<ReadFuncionarioDetalhesDto> Update(int id, CreateFuncionarioDto dto, int? idUsuario);
        Result<ReadFuncionarioDetalhesDto> Update(int id, UpdateAtivoFuncionarioDto dto, int? idUsuario);
    }
}
