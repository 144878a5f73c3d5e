/*
 * Provides the HTTP surface for RecargaValeTransporte records. It offers paged, full-list, by-id
 * and by-period reads, plus create, full update and a patch of the active flag. Each action
 * validates model state first, returns 400 with the error list on failure, and then hands its
 * inputs to the injected IRecargaValeTransporteServico. Writes include the logged-in user's id
 * from AuthorizationManager. Service failures on writes come back as 500 with the service's
 * errors.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Interfaces.Servicos;
using ValriRex.Foco.Backend.DTOs.Ordenacoes;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.WebApi.Controllers;

[Authorize]
[Route("api/[controller]")]
[ApiController]
public class RecargaValeTransporteController : ControllerBase
{
    /// <summary>
    /// Injected in the constructor and used by every action; it is the only state the controller
    /// holds.
    /// </summary>
    private IRecargaValeTransporteServico _recargaValeTransporteServico;

    public RecargaValeTransporteController(IRecargaValeTransporteServico recargaValeTransporteServico)
    {
        _recargaValeTransporteServico = recargaValeTransporteServico;
    }

    [HttpGet]
    [ProducesDefaultResponseType(typeof(RespostaPaginada<ReadRecargaValeTransporteDto>))]
    public IActionResult Get([FromQuery] RecargaValeTransporteFiltro filtro, [FromQuery] PaginacaoFiltroDto paginacaoFiltro, [FromQuery] RecargaValeTransporteOrdenacao ordenacao)
    {
        var resultado = ValidadorModelState.ValidarModelState(this);
        if (!resultado.IsSucesso)
        {
            return BadRequest(resultado.ListaRespostaErro);
        }

        // No default ordering is built here, so ordenacao reaches the service exactly as bound,
        // possibly null.
        var respostaPaginada = _recargaValeTransporteServico.Get(filtro, paginacaoFiltro, ordenacao);
        return Ok(respostaPaginada);
    }

    [HttpGet("todos")]
    [ProducesDefaultResponseType(typeof(RespostaPaginada<ReadRecargaValeTransporteDto>))]
    public IActionResult GetTodos([FromQuery] RecargaValeTransporteFiltro filtro, [FromQuery] PaginacaoFiltroDto paginacaoFiltro, [FromQuery] RecargaValeTransporteOrdenacao ordenacao)
    {
        var resultado = ValidadorModelState.ValidarModelState(this);
        if (!resultado.IsSucesso)
        {
            return BadRequest(resultado.ListaRespostaErro);
        }

        // The bound paginacaoFiltro is not forwarded; null is passed instead and only
        // ListaOutputDto is returned, so the response is a plain list rather than a paged
        // envelope.
        var respostaPaginada = _recargaValeTransporteServico.Get(filtro, null, ordenacao);
        return Ok(respostaPaginada.ListaOutputDto);
    }

    [HttpGet("{id}")]
    [ProducesDefaultResponseType(typeof(ReadRecargaValeTransporteDto))]
    public IActionResult GetById(int id)
    {
        var resultado = ValidadorModelState.ValidarModelState(this);
        if (!resultado.IsSucesso)
        {
            return BadRequest(resultado.ListaRespostaErro);
        }

        var respostaPorID = _recargaValeTransporteServico.GetById(id);
        // No match yields 204 No Content rather than 404.
        if (respostaPorID is null)
        {
            return NoContent();
        }

        return Ok(respostaPorID);
    }
    
    [HttpGet("periodos")]
    [ProducesDefaultResponseType(typeof(RespostaPaginada<ReadRecargaValeTransporteDto>))]
    public IActionResult GetByPeriodo([FromQuery] RecargaValeTransporteFiltro filtro, [FromQuery] PaginacaoFiltroDto paginacaoFiltro, [FromQuery] RecargaValeTransporteOrdenacao ordenacao)
    {
        var resultado = ValidadorModelState.ValidarModelState(this);
        if (!resultado.IsSucesso)
        {
            return BadRequest(resultado.ListaRespostaErro);
        }

        // Uses the service's separate GetByPeriodo query with the same filter, paging and ordering
        // inputs as Get, and returns the service result whole.
        var resposta = _recargaValeTransporteServico.GetByPeriodo(filtro, paginacaoFiltro, ordenacao);
        return Ok(resposta);
    }

    [HttpPost]
    [ProducesDefaultResponseType(typeof(ReadRecargaValeTransporteDto))]
    public IActionResult Insert([FromBody] CreateRecargaValeTransporteDto createRecargaValeTransporteDto)
    {
        var resultado = ValidadorModelState.ValidarModelState(this);
        if (!resultado.IsSucesso)
        {
            return BadRequest(resultado.ListaRespostaErro);
        }

        // The acting user's id is taken from the current request through AuthorizationManager and
        // passed alongside the DTO.
        var resultadoRecargaValeTransporte = _recargaValeTransporteServico.Insert(createRecargaValeTransporteDto, AuthorizationManager.GetIdUsuarioLogado(this));
        // 201 Created needs both a success flag and a non-null ValueDto; otherwise the error list
        // is returned with 500, even when IsSucesso is true.
        if (resultadoRecargaValeTransporte.IsSucesso && resultadoRecargaValeTransporte.ValueDto != null)
        {
            return StatusCode(StatusCodes.Status201Created, resultadoRecargaValeTransporte.ValueDto);
        }

        return StatusCode(StatusCodes.Status500InternalServerError, resultadoRecargaValeTransporte.ListaRespostaErro);
    }

    [HttpPut("{id}")]
    [ProducesDefaultResponseType(typeof(ReadRecargaValeTransporteDto))]
    public IActionResult Update(int id, [FromBody] UpdateRecargaValeTransporteDto updateRecargaValeTransporteDto)
    {
        var resultado = ValidadorModelState.ValidarModelState(this);
        if (!resultado.IsSucesso)
        {
            return BadRequest(resultado.ListaRespostaErro);
        }

        var resultadoRecargaValeTransporte = _recargaValeTransporteServico.Update(id, updateRecargaValeTransporteDto, AuthorizationManager.GetIdUsuarioLogado(this));
        // Failures map to 500 regardless of cause; success returns the DTO from ValueDto with 200.
        if (!resultadoRecargaValeTransporte.IsSucesso)
        {
            return StatusCode(StatusCodes.Status500InternalServerError, resultadoRecargaValeTransporte.ListaRespostaErro);
        }

        return Ok(resultadoRecargaValeTransporte.ValueDto);
    }

    /// <summary>
    /// PATCH route under ativo/{id} with its own DTO type, handled by the service's Update_Ativo
    /// method rather than the full Update, so only that path changes the active flag here.
    /// </summary>
    [HttpPatch("ativo/{id}")]
    [ProducesDefaultResponseType(typeof(ReadRecargaValeTransporteDto))]
    public IActionResult Update_Ativo(int id, [FromBody] UpdateRecargaValeTransporteDto_Ativo updateRecargaValeTransporteDto)
    {
        var resultado = ValidadorModelState.ValidarModelState(this);
        if (!resultado.IsSucesso)
        {
            return BadRequest(resultado.ListaRespostaErro);
        }

        var resultadoRecargaValeTransporte = _recargaValeTransporteServico.Update_Ativo(id, updateRecargaValeTransporteDto, AuthorizationManager.GetIdUsuarioLogado(this));
        // Same error mapping as the full update: any failure becomes 500 with the service's error
        // list.
        if (!resultadoRecargaValeTransporte.IsSucesso)
        {
            return StatusCode(StatusCodes.Status500InternalServerError, resultadoRecargaValeTransporte.ListaRespostaErro);
        }
        return Ok(resultadoRecargaValeTransporte.ValueDto);
    }
}
