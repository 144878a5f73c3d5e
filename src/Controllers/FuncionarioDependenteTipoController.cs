/*
 * Read-only access to dependent types under api/FuncionarioDependenteTipo for authorized callers:
 * a full list and a lookup by id, both answered from IFuncionarioDependenteTipoServico.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using ValriRex.Foco.Backend.DTOs.Interfaces.Servicos;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.WebApi.Controllers
{
    [Authorize]
    [Route("api/[controller]")]
    [ApiController]
    public class FuncionarioDependenteTipoController : ControllerBase
    {
        private IFuncionarioDependenteTipoServico _funcionarioDependenteTipoServico;
        public FuncionarioDependenteTipoController(IFuncionarioDependenteTipoServico funcionarioDependenteTipoServico)
        {
            _funcionarioDependenteTipoServico = funcionarioDependenteTipoServico;
        }

        [HttpGet("todos")]
        public IActionResult GetTodos()
        {
            // No model-state check runs here because there is nothing to bind, and the service
            // result is returned as is.
            return Ok(_funcionarioDependenteTipoServico.GetTodos());
        }
        [HttpGet("{id}")]
        public IActionResult GetById(int id)
        {
            var resultadoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultadoModelState.IsSucesso) return BadRequest(resultadoModelState.ListaRespostaErro);
            var dependenteTipo = _funcionarioDependenteTipoServico.GetById(id);
            // An unknown id gives 204 No Content rather than 404.
            if (dependenteTipo == null) return NoContent();
            return Ok(dependenteTipo);
        }
    }
}
