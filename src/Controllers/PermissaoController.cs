/*
 * Handles listing, reading, creating and updating permissions for authenticated callers. Every
 * action validates model state first and answers 400 with the error list on failure, then calls
 * the injected IPermissaoServico. Writes pass the logged-in user's id from AuthorizationManager to
 * the service. Service failures on writes are reported as 500 with the service's error list, not
 * as client errors.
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
public class PermissaoController : ControllerBase
{
    private readonly IPermissaoServico _permissaoServico;

    public PermissaoController(IPermissaoServico permissaoServico)
    {
        _permissaoServico = permissaoServico;
    }

    [HttpGet]
    [ProducesDefaultResponseType(typeof(RespostaPaginada<ReadPermissaoDto>))]
    public IActionResult Get([FromQuery] PermissaoFiltro filtro, [FromQuery] PaginacaoFiltroDto paginacaoFiltro, [FromQuery] PermissaoOrdenacao ordenacao)
    {
        var resultado = ValidadorModelState.ValidarModelState(this);
        if (!resultado.IsSucesso)
        {
            return BadRequest(resultado.ListaRespostaErro);
        }

        // Without a bound ordering, pages default to sorting by DataCriacao in descending order.
        if (ordenacao is null)
        {
            ordenacao = new PermissaoOrdenacao
            {
                OrdenarPor = CampoOrdenacaoPermissao.DataCriacao,
                IsDecrescente = true
            };
        }

        var respostaPaginada = _permissaoServico.Get(filtro, paginacaoFiltro, ordenacao);
        return Ok(respostaPaginada);
    }

    [HttpGet("todos")]
    [ProducesDefaultResponseType(typeof(IEnumerable<ReadPermissaoDto>))]
    public IActionResult GetByTodos([FromQuery] PermissaoFiltro filtro, [FromQuery] PermissaoOrdenacao ordenacao)
    {
        var resultado = ValidadorModelState.ValidarModelState(this);
        if (!resultado.IsSucesso)
        {
            return BadRequest(resultado.ListaRespostaErro);
        }

        // Unlike Get, this fallback sets only IsDecrescente, so OrdenarPor keeps whatever default
        // PermissaoOrdenacao gives it.
        if (ordenacao is null)
        {
            ordenacao = new PermissaoOrdenacao
            {
                IsDecrescente = true
            };
        }

        // Passing null for paging and returning just ListaOutputDto gives the caller a plain list
        // instead of a paged response.
        var respostaPaginada = _permissaoServico.Get(filtro, null, ordenacao);

        return Ok(respostaPaginada.ListaOutputDto);
    }

    [HttpGet("{idPermissao}")]
    [ProducesDefaultResponseType(typeof(ReadPermissaoDto))]
    public IActionResult GetByIdPermissao(int idPermissao)
    {
        var resultado = ValidadorModelState.ValidarModelState(this);

        if (!resultado.IsSucesso)
        {
            return BadRequest(resultado.ListaRespostaErro);
        }

        var readPermissaoDto = _permissaoServico.GetById(idPermissao);
        // A missing permission is reported as 204 No Content, not 404.
        if (readPermissaoDto is null)
        {
            return NoContent();
        }
        return Ok(readPermissaoDto);
    }

    [HttpPost]
    [ProducesDefaultResponseType(typeof(Result<ReadPermissaoDto>))]
    public IActionResult Post([FromBody] CreatePermissaoDto createPermissaoDto)
    {
        var resultado = ValidadorModelState.ValidarModelState(this);

        if (!resultado.IsSucesso)
        {
            return BadRequest(resultado.ListaRespostaErro);
        }

        // The acting user's id comes from the current request through AuthorizationManager, not
        // from the request body.
        var resultadoInsert = _permissaoServico.Insert(createPermissaoDto, AuthorizationManager.GetIdUsuarioLogado(this));
        // Both checks are needed for 201: a success without a ValueDto falls through to the 500
        // branch below, as does any failure.
        if (resultadoInsert.IsSucesso && resultadoInsert.ValueDto != null)
        {
            return StatusCode(StatusCodes.Status201Created, resultadoInsert.ValueDto);
        }

        return StatusCode(StatusCodes.Status500InternalServerError, resultadoInsert.ListaRespostaErro);
    }

    [HttpPut("{idPermissao}")]
    [ProducesDefaultResponseType(typeof(ReadPermissaoDto))]
    public IActionResult Put(int idPermissao, [FromBody] UpdatePermissaoDto updatePermissaoDto)
    {
        var resultado = ValidadorModelState.ValidarModelState(this);

        if (!resultado.IsSucesso)
        {
            return BadRequest(resultado.ListaRespostaErro);
        }

        var resultadoUpdate = _permissaoServico.Update(idPermissao, updatePermissaoDto, AuthorizationManager.GetIdUsuarioLogado(this));
        // Any update failure, whatever its cause, maps to 500 with the service's error list; on
        // success the DTO in ValueDto is returned with 200.
        if (!resultadoUpdate.IsSucesso)
        {
            return StatusCode(StatusCodes.Status500InternalServerError, resultadoUpdate.ListaRespostaErro);
        }

        return Ok(resultadoUpdate.ValueDto);
    }
}
