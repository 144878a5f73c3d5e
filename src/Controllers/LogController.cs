using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Interfaces.Servicos;
using ValriRex.Foco.Backend.DTOs.Ordenacoes;
using ValriRex.Foco.Backend.Dominio.Entidades;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.WebApi.Controllers;

[Authorize]
[ApiController]
[Route("api/[controller]")]
public class LogController : ControllerBase
{
    /// <summary>
    /// Readonly and set once from dependency injection, so the instance cannot be swapped after
    /// construction.
    /// </summary>
    private readonly ILogServico _logServico;

    public LogController(ILogServico logServico)
    {
        _logServico = logServico;
    }

    [HttpGet]
    [ProducesDefaultResponseType(typeof(RespostaPaginada<ReadLogDto>))]
    public IActionResult Get([FromQuery] LogFiltro atividadeFiltro,
        [FromQuery] PaginacaoFiltroDto paginacaoFiltroDto, [FromQuery] LogOrdenacao atividadeOrdenacao)
    {
        Result resultValidacao = ValidadorModelState.ValidarModelState(this);
        if (!resultValidacao.IsSucesso)
        {
            return BadRequest(resultValidacao.ListaRespostaErro);
        }

        // The paged envelope goes back as-is, so clients receive the paging metadata along with
        // the items.
        RespostaPaginada<ReadLogDto> readLogDtoPaginada = _logServico.Get(atividadeFiltro, paginacaoFiltroDto, atividadeOrdenacao);

        return Ok(readLogDtoPaginada);
    }

    [HttpGet("todos")]
    [ProducesDefaultResponseType(typeof(IEnumerable<ReadLogDto>))]
    public IActionResult GetByTodos([FromQuery] LogFiltro filtro, [FromQuery] LogOrdenacao ordenacao)
    {
        Result resultValidacao = ValidadorModelState.ValidarModelState(this);
        if (!resultValidacao.IsSucesso)
        {
            return BadRequest(resultValidacao.ListaRespostaErro);
        }

        // This route binds no pagination object; null is passed and only the list inside the
        // envelope is returned.
        RespostaPaginada<ReadLogDto> readLogDtos = _logServico.Get(filtro, null, ordenacao);

        return Ok(readLogDtos.ListaOutputDto);
    }

    [HttpGet("{idLog}")]
    [ProducesDefaultResponseType(typeof(ReadLogDto))]
    public IActionResult GetByIdLog(int idLog)
    {
        Result resultValidacao = ValidadorModelState.ValidarModelState(this);
        if (!resultValidacao.IsSucesso)
        {
            return BadRequest(resultValidacao.ListaRespostaErro);
        }

        ReadLogDto readLogDto = _logServico.GetById(idLog);
        // A missing log answers 204 with no body instead of 404.
        if (readLogDto == null)
        {
            return NoContent();
        }

        return Ok(readLogDto);
    }

    [HttpPost]
    [ProducesDefaultResponseType(typeof(Result<ReadLogDto>))]
    public IActionResult Post([FromBody] CreateLogDto createLogDto)
    {
        Result resultValidacao = ValidadorModelState.ValidarModelState(this);
        if (!resultValidacao.IsSucesso)
        {
            return BadRequest(resultValidacao.ListaRespostaErro);
        }

        Result<ReadLogDto> result = _logServico.Insert(createLogDto);

        // A 201 requires both success and a non-null ValueDto; any other outcome returns the error
        // list with 500.
        if (result.IsSucesso && result.ValueDto is not null)
        {
            return StatusCode(StatusCodes.Status201Created, result.ValueDto);
        }
        else
        {
            return StatusCode(StatusCodes.Status500InternalServerError, result.ListaRespostaErro);
        }
    }

    [HttpPut("{idLog}")]
    [ProducesDefaultResponseType(typeof(ReadLogDto))]
    public IActionResult Put(int idLog, [FromBody] UpdateLogDto updateLogDto)
    {
        Result resultValidacao = ValidadorModelState.ValidarModelState(this);
        if (!resultValidacao.IsSucesso)
        {
            return BadRequest(resultValidacao.ListaRespostaErro);
        }

        Result<ReadLogDto> result = _logServico.Update(idLog, updateLogDto);

        // Any failed update maps to 500. On success the body is ValueDto, which is not
        // null-checked here.
        if (!result.IsSucesso)
        {
            return StatusCode(StatusCodes.Status500InternalServerError, result.ListaRespostaErro);
        }

        return Ok(result.ValueDto);
    }

}
