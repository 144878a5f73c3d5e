/*
 * Read-only city endpoints over ICidadeServico: a full list optionally narrowed by the uf query
 * value, and a lookup by id. Both validate model state first and answer 400 with the validator's
 * errors.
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
    public class CidadeController : ControllerBase
    {
        private readonly ICidadeServico _cidadeServico;

        public CidadeController(ICidadeServico cidadeServico)
        {
            _cidadeServico = cidadeServico;
        }

        /// <summary>
        /// Retorna a lista de cidades.
        /// </summary>
        /// <param name="uf">Sigla do estado/uf</param>
        /// <returns></returns>
        [HttpGet("todos")]
        [ProducesDefaultResponseType(typeof(IEnumerable<ReadCidadeDto>))]
        public IActionResult GetTodos([FromQuery] string? uf)
        {
            var responseValidModelState = ValidadorModelState.ValidarModelState(this);
            if (!responseValidModelState.IsSucesso)
            {
                return BadRequest(responseValidModelState.ListaRespostaErro);
            }

            // uf is passed unchanged, including null when the query string omits it; how it is
            // matched is up to the service.
            var readCidadeDto = _cidadeServico.GetTodos(uf);

            return Ok(readCidadeDto);
        }

        [HttpGet("{id}")]
        [ProducesDefaultResponseType(typeof(ReadCidadeDto))]
        public IActionResult GetById(int id)
        {
            var responseValidModelState = ValidadorModelState.ValidarModelState(this);
            if (!responseValidModelState.IsSucesso)
            {
                return BadRequest(responseValidModelState.ListaRespostaErro);
            }

            var readCidadeDto = _cidadeServico.GetById(id);
            // A null lookup is answered with 204 No Content rather than 404.
            if (readCidadeDto == null)
            {
                return NoContent();
            }

            return Ok(readCidadeDto);
        }
    }
}
