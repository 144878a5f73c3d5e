/*
 * Read-only endpoints for EstadoCivil reference data over the injected IEstadoCivilServico,
 * offering a full listing through GetTodos and a single-record lookup by id.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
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
    public class EstadoCivilController : ControllerBase
    {
        private IEstadoCivilServico _estadoCivilServico;

        public EstadoCivilController(IEstadoCivilServico estadoCivilServico)
        {
            _estadoCivilServico = estadoCivilServico;
        }

        [HttpGet("todos")]
        public IActionResult GetTodos()
        {
            // No parameters are bound, so no model-state check is made before calling the service.
            IEnumerable<ReadEstadoCivilDto> result = this._estadoCivilServico.GetTodos();

            return Ok(result);
        }

        [HttpGet("{id}")]
        public IActionResult GetById(int id)
        {
            // If model state is invalid, the action returns 400 with ListaRespostaErro and the
            // service is never called.
            var resultadoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultadoModelState.IsSucesso)
            {
                return BadRequest(resultadoModelState.ListaRespostaErro);
            }

            ReadEstadoCivilDto? result = this._estadoCivilServico.GetById(id);

            // Unknown ids return 204 No Content, not 404.
            if (result == null)
            {
                return NoContent();
            }

            return Ok(result);
        }  
    }
}
