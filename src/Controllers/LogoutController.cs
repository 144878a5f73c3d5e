/*
 * Calls LogoutServico.DeslogaUsuario with no request body and no model-state check. A failed
 * result yields 401 with the service's errors, and success yields an empty 200.
 */
using Microsoft.AspNetCore.Mvc;
using ValriRex.LoginApi.Servicos.Servicos;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.WebApi.Controllers;

[ApiController]
[Route("api/[controller]")]
public class LogoutController : ControllerBase
{
    private LogoutServico _logoutServico;

    public LogoutController(LogoutServico logoutServico)
    {
        _logoutServico = logoutServico;
    }
    
    [HttpPost]
    public IActionResult DeslogaUsuario()
    {
        var result=  _logoutServico.DeslogaUsuario();
        if (!result.IsSucesso)
        {
            return Unauthorized(result.ListaRespostaErro);
        }

        return Ok();
    }
}
