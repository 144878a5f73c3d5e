// Substituto (stub) da biblioteca ValriRex.LoginApi.Servicos, que não pode ser obtida: repassa ao
// ASP.NET Core Identity (lojas do EF Core) e ao JwtBearer.
using System.Security.Cryptography;
using System.Text;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.Tokens;
using ValriRex.LoginApi.Servicos.Servicos;

namespace ValriRex.LoginApi.Servicos
{
    /// <summary>
    /// Contexto do Identity, com usuários de chave inteira, no mesmo banco do Foco.
    /// </summary>
    public class UsuarioContext : IdentityDbContext<IdentityUser<int>, IdentityRole<int>, int>
    {
        public UsuarioContext(DbContextOptions<UsuarioContext> options) : base(options) { }
    }

    public static class IdentityConfiguracao
    {
        private static string _tokenSecret = "";

        public static void ConfigurarTokenSecret(string tokenSecret)
        {
            _tokenSecret = tokenSecret;
        }

        /// <summary>
        /// HS256 precisa de 32 bytes: a chave de assinatura é o SHA-256 do segredo informado.
        /// </summary>
        internal static SymmetricSecurityKey ChaveAssinatura() => new(SHA256.HashData(Encoding.UTF8.GetBytes(_tokenSecret)));

        public static void ConfigurarIdentity(WebApplicationBuilder builder, Action<DbContextOptionsBuilder> options)
        {
            builder.Services.AddDbContext<UsuarioContext>(options);
            builder.Services.AddIdentity<IdentityUser<int>, IdentityRole<int>>()
                .AddEntityFrameworkStores<UsuarioContext>()
                .AddDefaultTokenProviders();

            builder.Services.AddScoped<LoginServico>();
            builder.Services.AddScoped<LogoutServico>();
            builder.Services.AddScoped<CadastroServico>();
        }

        /// <summary>
        /// JWT bearer como esquema padrão, para que [Authorize] aceite o token.
        /// </summary>
        public static void ConfigurarAutorizacao(WebApplicationBuilder builder)
        {
            builder.Services.AddAuthentication(options =>
            {
                options.DefaultScheme = JwtBearerDefaults.AuthenticationScheme;
                options.DefaultAuthenticateScheme = JwtBearerDefaults.AuthenticationScheme;
                options.DefaultChallengeScheme = JwtBearerDefaults.AuthenticationScheme;
            }).AddJwtBearer(options =>
            {
                options.TokenValidationParameters = new TokenValidationParameters
                {
                    ValidateIssuer = false,
                    ValidateAudience = false,
                    ValidateIssuerSigningKey = true,
                    IssuerSigningKey = ChaveAssinatura(),
                    ClockSkew = TimeSpan.Zero,
                };
            });
            builder.Services.AddAuthorization();
        }
    }
}
