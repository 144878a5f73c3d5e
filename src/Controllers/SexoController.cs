using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Interfaces.Servicos;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.WebApi.Controllers
{
    [Authorize]
    [Route("api/[controller]")]
    [ApiController]
    public class SexoController : ControllerBase
    {
        /// <summary>
        /// Injected through the constructor and never reassigned.
        /// </summary>
        private readonly ISexoServico _sexoServico;

        public SexoController(ISexoServico sexoServico)
        {
            _sexoServico = sexoServico;
        }

        [HttpGet("todos")]
        public IActionResult GetTodos()
        {
            var descricoesDto = _sexoServico.GetTodos();
            return Ok(descricoesDto);
        }
    }
}
