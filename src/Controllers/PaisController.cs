/*
 * Serves the full country list and single countries by id to authenticated callers. Each action
 * validates model state first, answering 400 with the errors on failure, before calling the
 * injected IPaisServico.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Interfaces.Servicos;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.WebApi.Controllers;

[Authorize]
[Route("api/[controller]")]
[ApiController]
public class PaisController : ControllerBase
{
    private IPaisServico _paisServico;

    public PaisController(IPaisServico paisServico)
    {
            _paisServico = paisServico;
    }

    [HttpGet("todos")]
    [ProducesDefaultResponseType(typeof(IEnumerable<ReadPaisDto>))]
    public IActionResult GetTodos()
    {
        var resultado = ValidadorModelState.ValidarModelState(this);

        if (!resultado.IsSucesso)
        {
            return BadRequest(resultado.ListaRespostaErro);
        }

        // This endpoint takes no filter, paging or ordering input from the request; whatever the
        // service returns is sent as is.
        var listaPais = _paisServico.GetTodos();
        return Ok(listaPais);
    }

    [HttpGet("{id}")]
    [ProducesDefaultResponseType(typeof(ReadPaisDto))]
    public IActionResult GetById(int id)
    {
        var resultado = ValidadorModelState.ValidarModelState(this);
        if (!resultado.IsSucesso)
        {
            return BadRequest(resultado.ListaRespostaErro);
        }

        var resposta = _paisServico.GetById(id);
        // An id with no match returns 204 No Content instead of 404.
        if (resposta is null)
        {
            return NoContent();
        }

        return Ok(resposta);
    }
}
