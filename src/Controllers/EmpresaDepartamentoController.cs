/*
 * Exposes list, lookup, create and delete endpoints for EmpresaDepartamento records over the
 * injected IEmpresaDepartamentoServico; there is no update action. Each action validates model
 * state first and answers 400 with the collected errors, then maps the service result to 200, 201,
 * 204 or 500. The same service Get method backs both the paged and the unpaged listing, the latter
 * by passing null paging.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Interfaces.Servicos;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.WebApi.Controllers
{
    [Authorize]
    [Route("api/[controller]")]
    [ApiController]
    public class EmpresaDepartamentoController : ControllerBase
    {
        private IEmpresaDepartamentoServico _empresaDepartamentoServico;

        public EmpresaDepartamentoController(IEmpresaDepartamentoServico empresaDepartamentoServico)
        {
            _empresaDepartamentoServico = empresaDepartamentoServico;
        }

        [HttpGet]
        public IActionResult Get([FromQuery] PaginacaoFiltroDto paginaFiltro, [FromQuery] EmpresaDepartamentoFiltro filtro)
        {
            var resultadoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultadoModelState.IsSucesso)
            {
                return BadRequest(resultadoModelState.ListaRespostaErro);
            }

            RespostaPaginada<ReadEmpresaDepartamentoDto> result = this._empresaDepartamentoServico.Get(filtro, paginaFiltro);

            return Ok(result);
        }

        [HttpGet("todos")]
        public IActionResult GetTodos([FromQuery] EmpresaDepartamentoFiltro filtro)
        {
            var resultadoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultadoModelState.IsSucesso)
            {
                return BadRequest(resultadoModelState.ListaRespostaErro);
            }

            // Null paging asks the service for the unpaged set, and only ListaOutputDto is
            // returned, so the response is a bare array without the pagination fields of
            // RespostaPaginada.
            var result = this._empresaDepartamentoServico.Get(filtro, null);

            return Ok(result.ListaOutputDto);
        }

        [HttpGet("{id}")]
        public IActionResult GetById(int id)
        {
            var resultadoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultadoModelState.IsSucesso)
            {
                return BadRequest(resultadoModelState.ListaRespostaErro);
            }

            ReadEmpresaDepartamentoDto? result = this._empresaDepartamentoServico.GetById(id);

            // Not found is reported as 204 with no body.
            if (result == null)
            {
                return NoContent();
            }

            return Ok(result);
        }
        
        [HttpPost]
        public IActionResult Post([FromBody] CreateEmpresaDepartamentoDto createEmpresaDepartamentoDto)
        {
            var resultadoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultadoModelState.IsSucesso)
            {
                return BadRequest(resultadoModelState.ListaRespostaErro);
            }

            var result = this._empresaDepartamentoServico.Insert(createEmpresaDepartamentoDto, AuthorizationManager.GetIdUsuarioLogado(this));

            // 201 requires both a success flag and a non-null ValueDto; anything else is reported
            // as 500 with the service's error list.
            if (result.IsSucesso && result.ValueDto != null)
            {
                return StatusCode(StatusCodes.Status201Created, result.ValueDto);
            }

            return StatusCode(StatusCodes.Status500InternalServerError, result.ListaRespostaErro);
        }

        [HttpDelete("{id}")]
        
        public IActionResult Delete(int id)
        {
            var resultadoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultadoModelState.IsSucesso)
            {
                return BadRequest(resultadoModelState.ListaRespostaErro);
            }

            // The id from AuthorizationManager.GetIdUsuarioLogado is passed along with the record
            // id; how the record is removed is left to the service.
            var result = this._empresaDepartamentoServico.Delete(id, AuthorizationManager.GetIdUsuarioLogado(this));

            if (!result.IsSucesso)
            {
                return StatusCode(StatusCodes.Status500InternalServerError, result.ListaRespostaErro);
            }            

            // Success also returns 204 with no body, the same status GetById uses for a missing
            // record.
            return NoContent();
        }
    }
}
