using Microsoft.AspNetCore.Mvc;
using ValriRex.LoginApi.Servicos.Servicos;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.WebApi.Controllers;

[ApiController]
[Route("api/[controller]")]
public class LogoutController : ControllerBase
{
    private LogoutServico _logoutService;

    public LogoutController(LogoutServico logoutServico)
    {
        _logoutService = logoutServico;
    }
    
    [HttpPost]
    public IActionResult DeslogaUsuario()
    {
        var result=  _logoutService.DeslogaUsuario();
        if (!result.IsSucesso)
        {
            return Unauthorized(result.ListaRespostaErro);
        }

        return Ok();
    }
}
