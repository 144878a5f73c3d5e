/*
 * Lists Estado records through the injected IEstadoServico, optionally narrowed by an idPais taken
 * from the query string.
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
    public class EstadoController : ControllerBase
    {
        private IEstadoServico _estadoServico;

        public EstadoController(IEstadoServico estadoServico)
        {
            _estadoServico = estadoServico;
        }

        /// <summary>
        /// ProducesDefaultResponseType documents the success payload as a sequence of
        /// ReadEstadoDto.
        /// </summary>
        [HttpGet("todos")]
        [ProducesDefaultResponseType(typeof(IEnumerable<ReadEstadoDto>))]
        public IActionResult GetTodos([FromQuery] int? idPais)
        {
            var resultadoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultadoModelState.IsSucesso)
            {
                return BadRequest(resultadoModelState.ListaRespostaErro);
            }

            // When idPais is omitted from the query, null is forwarded unchanged to the service.
            var result = _estadoServico.GetTodos(idPais);

            return Ok(result);
        }
    }
}
