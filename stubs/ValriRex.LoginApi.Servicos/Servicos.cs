// Substituto (stub) da biblioteca ValriRex.LoginApi.Servicos, que não pode ser obtida: repassa ao
// ASP.NET Core Identity.
using System.Security.Claims;
using Microsoft.AspNetCore.Identity;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;
using ValriRex.LoginApi.Servicos.DTOs.Login;
using ValriRex.LoginApi.Servicos.DTOs.Usuario;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.LoginApi.Servicos.Servicos
{
    public class LoginServico
    {
        private readonly UserManager<IdentityUser<int>> _userManager;

        public LoginServico(UserManager<IdentityUser<int>> userManager)
        {
            _userManager = userManager;
        }

        /// <summary>
        /// Confere usuário e senha e devolve o token, com o id do usuário na claim "id".
        /// </summary>
        public Result<string> LogaUsuario(RequestLoginDto request)
        {
            IdentityUser<int>? usuario = _userManager.FindByNameAsync(request.UserName).Result;
            if (usuario == null || !_userManager.CheckPasswordAsync(usuario, request.Password).Result)
                return CadastroServico.Falha<string>("Usuário ou senha inválidos.");

            SecurityTokenDescriptor descritor = new()
            {
                Subject = new ClaimsIdentity(new[] { new Claim("id", usuario.Id.ToString()), new Claim("username", usuario.UserName ?? "") }),
                Expires = DateTime.UtcNow.AddHours(8),
                SigningCredentials = new SigningCredentials(IdentityConfiguracao.ChaveAssinatura(), SecurityAlgorithms.HmacSha256),
            };
            return new Result<string> { IsSucesso = true, ValueDto = new JsonWebTokenHandler().CreateToken(descritor) };
        }
    }

    public class LogoutServico
    {
        private readonly SignInManager<IdentityUser<int>> _signInManager;

        public LogoutServico(SignInManager<IdentityUser<int>> signInManager)
        {
            _signInManager = signInManager;
        }

        public Result DeslogaUsuario()
        {
            _signInManager.SignOutAsync().Wait();
            return new Result { IsSucesso = true };
        }
    }

    public class CadastroServico
    {
        private readonly UserManager<IdentityUser<int>> _userManager;

        public CadastroServico(UserManager<IdentityUser<int>> userManager)
        {
            _userManager = userManager;
        }

        internal static Result<T> Falha<T>(params string[] mensagens) => new()
        {
            ListaRespostaErro = mensagens.Select(m => new RespostaErro { Mensagem = m }).ToList()
        };

        private static Result<T> Resposta<T>(IdentityResult identityResult, T valor) => identityResult.Succeeded
            ? new Result<T> { IsSucesso = true, ValueDto = valor }
            : Falha<T>(identityResult.Errors.Select(e => e.Description).ToArray());

        public Result<ReadUsuarioDto> InserirUsuario(CreateUsuarioDto dto)
        {
            IdentityUser<int> usuario = new() { UserName = dto.UserName, Email = dto.Email };
            IdentityResult resultado = _userManager.CreateAsync(usuario, dto.Password).Result;
            return Resposta(resultado, new ReadUsuarioDto { Id = usuario.Id, UserName = usuario.UserName, Email = usuario.Email });
        }

        public Result DeleteUsuarioById(int id)
        {
            IdentityUser<int>? usuario = _userManager.FindByIdAsync(id.ToString()).Result;
            if (usuario == null) return Falha<object>("Usuário não encontrado.");
            return Resposta<object>(_userManager.DeleteAsync(usuario).Result, id);
        }

        public Result UpdateUsuario_Detalhes(UpdateDetalhesUsuarioDto dto)
        {
            IdentityUser<int>? usuario = _userManager.FindByIdAsync(dto.Id.ToString()).Result;
            if (usuario == null) return Falha<object>("Usuário não encontrado.");
            usuario.UserName = dto.UserName;
            usuario.Email = dto.Email;
            return Resposta<object>(_userManager.UpdateAsync(usuario).Result, dto.Id);
        }

        public Result UpdateUsuario_Password(UpdatePasswordUsuarioDto dto)
        {
            IdentityUser<int>? usuario = _userManager.FindByIdAsync(dto.Id.ToString()).Result;
            if (usuario == null) return Falha<object>("Usuário não encontrado.");
            string token = _userManager.GeneratePasswordResetTokenAsync(usuario).Result;
            return Resposta<object>(_userManager.ResetPasswordAsync(usuario, token, dto.Password).Result, dto.Id);
        }
    }
}
