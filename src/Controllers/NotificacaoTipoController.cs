/*
 * Exposes read-only HTTP endpoints for notification types, and every endpoint requires an
 * authenticated caller. Each action first runs ValidadorModelState over the controller and, if
 * that fails, answers 400 with its error list. Otherwise it delegates to the injected
 * INotificacaoTipoServico. The paged and full-list endpoints call the same service Get method and
 * differ only in whether paging input is passed through.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Interfaces.Servicos;
using ValriRex.Utilitarios.Backend.Funcoes;
using ValriRex.Foco.Backend.DTOs.Ordenacoes;

namespace ValriRex.Foco.Backend.WebApi.Controllers;

[Authorize]
[Route("api/[controller]")]
[ApiController]
public class NotificacaoTipoController : ControllerBase
{
    /// <summary>
    /// Supplied by dependency injection through the constructor and read by every action; the
    /// controller keeps no other state.
    /// </summary>
    private readonly INotificacaoTipoServico _notificacaoTipoServico;

    public NotificacaoTipoController(INotificacaoTipoServico notificacaoTipoServico)
    {
        _notificacaoTipoServico = notificacaoTipoServico;
    }

    [HttpGet]
    [ProducesDefaultResponseType(typeof(RespostaPaginada<ReadNotificacaoTipoDto>))]
    public IActionResult Get([FromQuery] NotificacaoTipoFiltro notificacaoTipoFiltro, [FromQuery] PaginacaoFiltroDto paginacaoFiltroDto, [FromQuery] NotificacaoTipoOrdenacao notificacaoTipoOrdenacao)
    {
        var resultado = ValidadorModelState.ValidarModelState(this);
        if (!resultado.IsSucesso)
        {
            return BadRequest(resultado.ListaRespostaErro);
        }

        var respostaPaginada = _notificacaoTipoServico.Get(notificacaoTipoFiltro, paginacaoFiltroDto, notificacaoTipoOrdenacao);
        return Ok(respostaPaginada);
    }

    [HttpGet("todos")]
    [ProducesDefaultResponseType(typeof(IEnumerable<ReadNotificacaoTipoDto>))]
    public IActionResult GetTodos([FromQuery] NotificacaoTipoFiltro filtro, [FromQuery] NotificacaoTipoOrdenacao ordenacao)
    {

        var resultado = ValidadorModelState.ValidarModelState(this);
        if (!resultado.IsSucesso)
        {
            return BadRequest(resultado.ListaRespostaErro);
        }

        // When no ordering object is bound, this falls back to descending order with the default
        // sort field rather than passing null to the service.
        if (ordenacao is null)
        {
            ordenacao = new NotificacaoTipoOrdenacao
            {
                IsDecrescente = true
            };
        }

        // Null replaces the paging filter and only ListaOutputDto is returned, so the caller gets
        // a bare list without the paging envelope.
        var respostaPaginada = _notificacaoTipoServico.Get(filtro, null, ordenacao);

        return Ok(respostaPaginada.ListaOutputDto);
    }

    [HttpGet("{idTipoNotificacao}")]
    [ProducesDefaultResponseType(typeof(ReadNotificacaoTipoDto))]
    public IActionResult GetByIdTipoNotificacao(int idTipoNotificacao)
    {
        var resultado = ValidadorModelState.ValidarModelState(this);

        if (!resultado.IsSucesso)
        {
            return BadRequest(resultado.ListaRespostaErro);
        }

        var readNotificacaoTipoDto = _notificacaoTipoServico.GetById(idTipoNotificacao);
        // A missing type yields 204 No Content, not 404, so clients must treat an empty response
        // as not found.
        if (readNotificacaoTipoDto is null)
        {
            return NoContent();
        }

        return Ok(readNotificacaoTipoDto);
    }
}
