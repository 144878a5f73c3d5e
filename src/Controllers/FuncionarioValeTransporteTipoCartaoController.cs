using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Interfaces.Servicos;
using ValriRex.Foco.Backend.DTOs.Ordenacoes;
using ValriRex.Utilitarios.Backend.Funcoes;


namespace ValriRex.Foco.Backend.WebApi.Controllers;

/// <summary>
/// The class-level [Authorize] applies to every action below, so none of these routes can be
/// reached anonymously.
/// </summary>
[Authorize]
[Route("api/[controller]")]
[ApiController]
public class FuncionarioValeTransporteTipoCartaoController : ControllerBase
{
    /// <summary>
    /// Supplied through dependency injection and assigned once in the constructor; every action
    /// routes its data work through this instance.
    /// </summary>
    private IFuncionarioValeTransporteTipoCartaoServico _funcionarioTipoCartaoServico;

    public FuncionarioValeTransporteTipoCartaoController(IFuncionarioValeTransporteTipoCartaoServico funcionarioTipoCartaoServico)
    {
        _funcionarioTipoCartaoServico = funcionarioTipoCartaoServico;
    }


    /// <summary>
    /// Filter, pagination and ordering all bind from the query string, and the service's
    /// RespostaPaginada envelope is returned unchanged, paging data included.
    /// </summary>
    [HttpGet]
    [ProducesDefaultResponseType(typeof(RespostaPaginada<ReadFuncionarioValeTransporteTipoCartaoDto>))]
    public IActionResult Get([FromQuery] FuncionarioValeTransporteTipoCartaoFiltro filtro,
        [FromQuery] PaginacaoFiltroDto paginacaoFiltro, [FromQuery] FuncionarioValeTransporteTipoCartaoOrdenacao ordenacao)
    {

        // Validation comes before the service call, and the 400 body is the validator's
        // ListaRespostaErro rather than a framework-generated error.
        Result resultValidacao = ValidadorModelState.ValidarModelState(this);
        if (!resultValidacao.IsSucesso)
        {
            return BadRequest(resultValidacao.ListaRespostaErro);
        }

        var readFuncionarioValeTransporteTipoCartaoDtos = _funcionarioTipoCartaoServico.Get(filtro, paginacaoFiltro, ordenacao);
        return Ok(readFuncionarioValeTransporteTipoCartaoDtos);
    }

    [HttpGet("todos")]
    [ProducesDefaultResponseType(typeof(List<ReadFuncionarioValeTransporteTipoCartaoDto>))]
    public IActionResult GetTodos([FromQuery] FuncionarioValeTransporteTipoCartaoFiltro filtro,
        [FromQuery] PaginacaoFiltroDto paginacaoFiltro, [FromQuery] FuncionarioValeTransporteTipoCartaoOrdenacao ordenacao)
    {
        Result resultValidacao = ValidadorModelState.ValidarModelState(this);
        if (!resultValidacao.IsSucesso)
        {
            return BadRequest(resultValidacao.ListaRespostaErro);
        }

        // The pagination slot is given null, and only the ListaOutputDto list inside the returned
        // envelope is sent, so the response carries no paging metadata.
        var readFuncionarioValeTransporteTipoCartaoDtos = _funcionarioTipoCartaoServico.Get(filtro, null, ordenacao);
        return Ok(readFuncionarioValeTransporteTipoCartaoDtos.ListaOutputDto);
    }

    [HttpGet("{id}")]
    [ProducesDefaultResponseType(typeof(ReadFuncionarioValeTransporteTipoCartaoDto))]
    public IActionResult GetById(int id)
    {
        Result resultValidacao = ValidadorModelState.ValidarModelState(this);
        if (!resultValidacao.IsSucesso)
        {
            return BadRequest(resultValidacao.ListaRespostaErro);
        }

        var readFuncionarioValeTransporteTipoCartaoDto = _funcionarioTipoCartaoServico.GetById(id);
        // An id the service cannot find produces 204 No Content, not 404, so clients must read an
        // empty 204 as "not found".
        if (readFuncionarioValeTransporteTipoCartaoDto == null)
        {
            return NoContent();
        }

        return Ok(readFuncionarioValeTransporteTipoCartaoDto);
    }

    [HttpPost]
    [ProducesDefaultResponseType(typeof(ReadFuncionarioValeTransporteTipoCartaoDto))]
    public IActionResult Insert([FromBody] CreateFuncionarioValeTransporteTipoCartaoDto createTipoCartaoDto)
    {
        Result resultValidacao = ValidadorModelState.ValidarModelState(this);
        if (!resultValidacao.IsSucesso)
        {
            return BadRequest(resultValidacao.ListaRespostaErro);
        }

        // The id returned by GetIdUsuarioLogado is handed to the service together with the DTO.
        var result = _funcionarioTipoCartaoServico.Insert(createTipoCartaoDto, this.GetIdUsuarioLogado());

        // A 201 needs both a success flag and a non-null ValueDto. A successful result with a null
        // value falls through to 500 with whatever errors it carries.
        if (result.IsSucesso && result.ValueDto != null)
        {
            return StatusCode(StatusCodes.Status201Created, result.ValueDto);
        }

        return StatusCode(StatusCodes.Status500InternalServerError, result.ListaRespostaErro);
    }

    [HttpPut("{id}")]
    [ProducesDefaultResponseType(typeof(ReadFuncionarioValeTransporteTipoCartaoDto))]
    public IActionResult Update(int id, [FromBody] UpdateFuncionarioValeTransporteTipoCartaoDto updateTipoCartaoDto)
    {
        Result resultValidacao = ValidadorModelState.ValidarModelState(this);
        if (!resultValidacao.IsSucesso)
        {
            return BadRequest(resultValidacao.ListaRespostaErro);
        }

        var result = _funcionarioTipoCartaoServico.Update(id, updateTipoCartaoDto, this.GetIdUsuarioLogado());

        // Only IsSucesso is checked here, so a successful update whose ValueDto is null returns
        // 200 with an empty body. Every failure, whatever its cause, becomes 500.
        if (!result.IsSucesso)
        {
            return StatusCode(StatusCodes.Status500InternalServerError, result.ListaRespostaErro);
        }

        return Ok(result.ValueDto);
    }
}
