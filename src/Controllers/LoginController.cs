/*
 * Passes login credentials to the concrete LoginServico and returns its ValueDto. The class
 * carries no [Authorize] attribute, so nothing here requires a signed-in user. Invalid model state
 * yields 400, and a failed login yields 401 with the service's error list.
 */
using Microsoft.AspNetCore.Mvc;
using ValriRex.LoginApi.Servicos.DTOs.Login;
using ValriRex.LoginApi.Servicos.Servicos;
using ValriRex.Utilitarios.Backend.Funcoes;
using static ValriRex.Utilitarios.Backend.Funcoes.ValidadorModelState;

namespace ValriRex.Foco.Backend.WebApi.Controllers;

[ApiController]
[Route("api/[controller]")]
public class LoginController : ControllerBase
{
    private LoginServico _loginServico;
    public LoginController(LoginServico loginServico)   
    {
        
        _loginServico = loginServico;
    }

    [HttpPost]
    public IActionResult LogaUsuario(RequestLoginDto request)
    {
        Result resultValidacao = ValidadorModelState.ValidarModelState(this);
        if (!resultValidacao.IsSucesso)
        {
            return BadRequest(resultValidacao.ListaRespostaErro);
        }

        var result = _loginServico.LogaUsuario(request);
        if (!result.IsSucesso)
        {
            return Unauthorized(result.ListaRespostaErro);
            
        }
        
        return Ok(result.ValueDto);
    }
}
