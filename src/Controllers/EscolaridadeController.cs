/*
 * Read-only endpoints for Escolaridade reference data, backed by the injected
 * IEscolaridadeServico: a full listing and a lookup by id.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Interfaces.Servicos;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.WebApi.Controllers
{
    [Authorize]
    [Route("api/[controller]")]
    [ApiController]
    public class EscolaridadeController : ControllerBase
    {
        private IEscolaridadeServico _escolaridadeServico;

        public EscolaridadeController(IEscolaridadeServico escolaridadeServico)
        {
            _escolaridadeServico = escolaridadeServico;
        }

        [HttpGet("todos")]
        public IActionResult GetTodos()
        {
            // No input is bound, so unlike GetById this skips the model-state check and returns
            // the service's list directly.
            IEnumerable<ReadEscolaridadeDto> result = this._escolaridadeServico.Get();

            return Ok(result);
        }

        [HttpGet("{id}")]
        public IActionResult GetById(int id)
        {
            var resultadoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultadoModelState.IsSucesso)
            {
                return BadRequest(resultadoModelState.ListaRespostaErro);
            }

            ReadEscolaridadeDto? result = this._escolaridadeServico.GetById(id);

            // A missing id produces 204 No Content rather than 404.
            if (result == null)
            {
                return NoContent();
            }

            return Ok(result);
        }
    }
}
