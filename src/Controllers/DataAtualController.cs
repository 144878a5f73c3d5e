/*
 * Returns the value of DataHora.DataHoraAtual() with 200 to any authenticated caller; the
 * controller holds no state.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class DataAtualController : ControllerBase
    {
        public DataAtualController()
        {
        }

        [HttpGet]
        public IActionResult GetDataAtual()
        {
            return Ok(DataHora.DataHoraAtual()); 
        }
    }
}
