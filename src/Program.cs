/*
 * Configures and starts the ASP.NET Core web API. The builder first registers controllers, the
 * MySQL-backed FocoContext and the identity and authorization services from the login library. It
 * then pairs each domain entity with a generic repository and a service, all scoped per request.
 * Next it sets up MVC options, AutoMapper, CORS and Swagger with a bearer scheme. After the app is
 * built, it applies the publish settings file, hands the app to the timer, and adds middleware in
 * the order it must run before serving requests.
 */
using System;
using System.Text.Json;


using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.Swagger;
using System.Text.Json.Serialization;

using ValriRex.Foco.Backend.Dados.Entidades;
using ValriRex.Foco.Backend.Dados.Repositorios;
using ValriRex.Foco.Backend.Dominio.Interfaces.Repositorios;
using ValriRex.Utilitarios.Backend.ExceptionFilter;
using ValriRex.Foco.Backend.DTOs.Interfaces.Servicos;
using ValriRex.Foco.Backend.Servicos.Servicos;

using ValriRex.LoginApi.Servicos;

using System.Security.Claims;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Primitives;

using Microsoft.Extensions.Configuration;

using AutoMapper;
using ValriRex.Foco.Backend.WebApi.Temporizador;
using ValriRex.Foco.Backend.WebApi.PublishConfig;

using ValriRex.Foco.Backend.Dominio.Entidades;

/// <summary>
/// Entry-point class; everything is configured inside Main, and no state is kept outside it.
/// </summary>
internal class Program
{
    /// <summary>
    /// Services are registered on builder.Services before Build, and middleware is added to app
    /// after Build. Anything registered after Build would not be seen by the container.
    /// </summary>
    private static void Main(string[] args)
    {
        // The builder loads configuration (appsettings, environment variables, command-line args)
        // that the connection string lookup below reads.
        WebApplicationBuilder builder = WebApplication.CreateBuilder(args);

        // Registers controller support so MapControllers at the end can discover the API
        // controllers.
        builder.Services.AddControllers();
        // Exposes endpoint metadata that the Swagger generator configured below reads to build its
        // document.
        builder.Services.AddEndpointsApiExplorer();

        // Reads the named connection string from the ConnectionStrings section. The same value is
        // reused for the identity store, so both contexts point at one database.
        String connectionStringFoco = builder.Configuration.GetConnectionString("FocoConnection_Prod");
        // FocoContext uses the MySQL provider with a 180-second command timeout. The context and
        // its options are both scoped, so every repository and service resolved in one request
        // shares a single context instance and unit of work.
        builder.Services.AddDbContext<FocoContext>(options => options.UseMySQL(connectionStringFoco, opt => opt.CommandTimeout(180)), ServiceLifetime.Scoped, ServiceLifetime.Scoped);

        // Sets the token secret on IdentityConfiguracao before the identity and authorization
        // setup calls that follow.
        IdentityConfiguracao.ConfigurarTokenSecret("TOKEN_SECRET_PLACEHOLDER");

        // Identity gets its own options delegate, with the same connection string and 180-second
        // timeout as FocoContext.
        ValriRex.LoginApi.Servicos.IdentityConfiguracao.ConfigurarIdentity(builder, options => options.UseMySQL(connectionStringFoco, opt => opt.CommandTimeout(180)));
        // Authorization setup runs after identity, matching the UseAuthentication then
        // UseAuthorization order in the pipeline further down.
        ValriRex.LoginApi.Servicos.IdentityConfiguracao.ConfigurarAutorizacao(builder);

        // ILogRepositorio is registered once, apart from the per-entity pairs. Like them it is
        // scoped, so it resolves against the same per-request FocoContext.
        builder.Services.AddScoped<ILogRepositorio, ValriRex.Foco.Backend.Dados.Repositorios.LogRepositorio>();

        // Registrando repositórios	

        // cargo
        builder.Services.AddScoped<IBaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.Cargo>, ValriRex.Foco.Backend.Dados.Repositorios.BaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.Cargo>>();
        // Each block below repeats this pattern. An entity gets IBaseGeraLogRepositorio<T> bound
        // to BaseGeraLogRepositorio<T>, and then its service interface is bound to its service
        // class. Any service that depends on a repository interface needs the matching line, or
        // resolution fails when a controller asks for that service.
        builder.Services.AddScoped<ValriRex.Foco.Backend.DTOs.Interfaces.Servicos.ICargoServico, ValriRex.Foco.Backend.Servicos.Servicos.CargoServico>();

        // cidade
        builder.Services.AddScoped<IBaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.Cidade>, ValriRex.Foco.Backend.Dados.Repositorios.BaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.Cidade>>();
        // Same repository-plus-service pattern for Cidade. The service only works if the
        // repository line above is also present.
        builder.Services.AddScoped<ValriRex.Foco.Backend.DTOs.Interfaces.Servicos.ICidadeServico, ValriRex.Foco.Backend.Servicos.Servicos.CidadeServico>();

        // departamento
        builder.Services.AddScoped<IBaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.Departamento>, ValriRex.Foco.Backend.Dados.Repositorios.BaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.Departamento>>();
        builder.Services.AddScoped<ValriRex.Foco.Backend.DTOs.Interfaces.Servicos.IDepartamentoServico, ValriRex.Foco.Backend.Servicos.Servicos.DepartamentoServico>();

        // empresa
        builder.Services.AddScoped<IBaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.Empresa>, ValriRex.Foco.Backend.Dados.Repositorios.BaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.Empresa>>();
        builder.Services.AddScoped<ValriRex.Foco.Backend.DTOs.Interfaces.Servicos.IEmpresaServico, ValriRex.Foco.Backend.Servicos.Servicos.EmpresaServico>();

        // empresa cargo
        builder.Services.AddScoped<IBaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.EmpresaCargo>, ValriRex.Foco.Backend.Dados.Repositorios.BaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.EmpresaCargo>>();
        builder.Services.AddScoped<ValriRex.Foco.Backend.DTOs.Interfaces.Servicos.IEmpresaCargoServico, ValriRex.Foco.Backend.Servicos.Servicos.EmpresaCargoServico>();

        // empresa departamento
        builder.Services.AddScoped<IBaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.EmpresaDepartamento>, ValriRex.Foco.Backend.Dados.Repositorios.BaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.EmpresaDepartamento>>();
        builder.Services.AddScoped<ValriRex.Foco.Backend.DTOs.Interfaces.Servicos.IEmpresaDepartamentoServico, ValriRex.Foco.Backend.Servicos.Servicos.EmpresaDepartamentoServico>();

        // escolaridade
        builder.Services.AddScoped<IBaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.Escolaridade>, ValriRex.Foco.Backend.Dados.Repositorios.BaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.Escolaridade>>();
       // Escolaridade follows the same pairing. Only the indentation differs from the neighbouring
       // lines.
       builder.Services.AddScoped<ValriRex.Foco.Backend.DTOs.Interfaces.Servicos.IEscolaridadeServico, ValriRex.Foco.Backend.Servicos.Servicos.EscolaridadeServico>();

        // estado civil
        builder.Services.AddScoped<IBaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.EstadoCivil>, ValriRex.Foco.Backend.Dados.Repositorios.BaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.EstadoCivil>>();
        builder.Services.AddScoped<ValriRex.Foco.Backend.DTOs.Interfaces.Servicos.IEstadoCivilServico, ValriRex.Foco.Backend.Servicos.Servicos.EstadoCivilServico>();

        // estado
        builder.Services.AddScoped<IBaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.Estado>, ValriRex.Foco.Backend.Dados.Repositorios.BaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.Estado>>();
        builder.Services.AddScoped<ValriRex.Foco.Backend.DTOs.Interfaces.Servicos.IEstadoServico, ValriRex.Foco.Backend.Servicos.Servicos.EstadoServico>();

        // funcionario
        builder.Services.AddScoped<IBaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.Funcionario>, ValriRex.Foco.Backend.Dados.Repositorios.BaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.Funcionario>>();
        builder.Services.AddScoped<ValriRex.Foco.Backend.DTOs.Interfaces.Servicos.IFuncionarioServico, ValriRex.Foco.Backend.Servicos.Servicos.FuncionarioServico>();

        // funcionario afastamento
        builder.Services.AddScoped<IBaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.FuncionarioAfastamento>, ValriRex.Foco.Backend.Dados.Repositorios.BaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.FuncionarioAfastamento>>();
        builder.Services.AddScoped<ValriRex.Foco.Backend.DTOs.Interfaces.Servicos.IFuncionarioAfastamentoServico, ValriRex.Foco.Backend.Servicos.Servicos.FuncionarioAfastamentoServico>();

        // funcionario dependente
        builder.Services.AddScoped<IBaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.FuncionarioDependente>, ValriRex.Foco.Backend.Dados.Repositorios.BaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.FuncionarioDependente>>();
        builder.Services.AddScoped<ValriRex.Foco.Backend.DTOs.Interfaces.Servicos.IFuncionarioDependenteServico, ValriRex.Foco.Backend.Servicos.Servicos.FuncionarioDependenteServico>();

        // funcionario posicao
        builder.Services.AddScoped<IBaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.FuncionarioPosicao>, ValriRex.Foco.Backend.Dados.Repositorios.BaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.FuncionarioPosicao>>();
        builder.Services.AddScoped<ValriRex.Foco.Backend.DTOs.Interfaces.Servicos.IFuncionarioPosicaoServico, ValriRex.Foco.Backend.Servicos.Servicos.FuncionarioPosicaoServico>();

        // pais
        builder.Services.AddScoped<IBaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.Pais>, ValriRex.Foco.Backend.Dados.Repositorios.BaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.Pais>>();
        builder.Services.AddScoped<ValriRex.Foco.Backend.DTOs.Interfaces.Servicos.IPaisServico, ValriRex.Foco.Backend.Servicos.Servicos.PaisServico>();

        // sexo
        builder.Services.AddScoped<IBaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.Sexo>, ValriRex.Foco.Backend.Dados.Repositorios.BaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.Sexo>>();
        builder.Services.AddScoped<ValriRex.Foco.Backend.DTOs.Interfaces.Servicos.ISexoServico, ValriRex.Foco.Backend.Servicos.Servicos.SexoServico>();

        // tipo dependente
        builder.Services.AddScoped<IBaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.FuncionarioDependenteTipo>, ValriRex.Foco.Backend.Dados.Repositorios.BaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.FuncionarioDependenteTipo>>();
        builder.Services.AddScoped<ValriRex.Foco.Backend.DTOs.Interfaces.Servicos.IFuncionarioDependenteTipoServico, ValriRex.Foco.Backend.Servicos.Servicos.FuncionarioDependenteTipoServico>();

        // funcionario férias
        builder.Services.AddScoped<IBaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.FuncionarioFerias>, ValriRex.Foco.Backend.Dados.Repositorios.BaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.FuncionarioFerias>>();
        builder.Services.AddScoped<ValriRex.Foco.Backend.DTOs.Interfaces.Servicos.IFuncionarioFeriasServico, ValriRex.Foco.Backend.Servicos.Servicos.FuncionarioFeriasServico>();

        // funcionario motivo inativacao
        builder.Services.AddScoped<IBaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.FuncionarioMotivoInativacao>, ValriRex.Foco.Backend.Dados.Repositorios.BaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.FuncionarioMotivoInativacao>>();
        builder.Services.AddScoped<ValriRex.Foco.Backend.DTOs.Interfaces.Servicos.IFuncionarioMotivoInativacaoServico, ValriRex.Foco.Backend.Servicos.Servicos.FuncionarioMotivoInativacaoServico>();

        // funcionario experiencia
        builder.Services.AddScoped<IBaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.FuncionarioExperiencia>, ValriRex.Foco.Backend.Dados.Repositorios.BaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.FuncionarioExperiencia>>();
        builder.Services.AddScoped<ValriRex.Foco.Backend.DTOs.Interfaces.Servicos.IFuncionarioExperienciaServico, ValriRex.Foco.Backend.Servicos.Servicos.FuncionarioExperienciaServico>();

        // notificacao
        builder.Services.AddScoped<IBaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.Notificacao>, ValriRex.Foco.Backend.Dados.Repositorios.BaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.Notificacao>>();
        builder.Services.AddScoped<ValriRex.Foco.Backend.DTOs.Interfaces.Servicos.INotificacaoServico, ValriRex.Foco.Backend.Servicos.Servicos.NotificacaoServico>();

        // usuario
        builder.Services.AddScoped<IBaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.Aspnetuser>, ValriRex.Foco.Backend.Dados.Repositorios.BaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.Aspnetuser>>();
        // The user service is backed by the Aspnetuser entity, so it goes through the same generic
        // repository as the other entities.
        builder.Services.AddScoped<ValriRex.Foco.Backend.DTOs.Interfaces.Servicos.IUsuarioServico, ValriRex.Foco.Backend.Servicos.Servicos.UsuarioServico>();

        // usuario perfil notificacao
        builder.Services.AddScoped<IBaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.UsuarioPerfilNotificacao>, ValriRex.Foco.Backend.Dados.Repositorios.BaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.UsuarioPerfilNotificacao>>();
        builder.Services.AddScoped<ValriRex.Foco.Backend.DTOs.Interfaces.Servicos.IUsuarioPerfilNotificacaoServico, ValriRex.Foco.Backend.Servicos.Servicos.UsuarioPerfilNotificacaoServico>();

        // notificacao tipo
        builder.Services.AddScoped<IBaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.NotificacaoTipo>, ValriRex.Foco.Backend.Dados.Repositorios.BaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.NotificacaoTipo>>();
        builder.Services.AddScoped<ValriRex.Foco.Backend.DTOs.Interfaces.Servicos.INotificacaoTipoServico, ValriRex.Foco.Backend.Servicos.Servicos.NotificacaoTipoServico>();


        // usuario perfil
        builder.Services.AddScoped<IBaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.UsuarioPerfil>, ValriRex.Foco.Backend.Dados.Repositorios.BaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.UsuarioPerfil>>();
        builder.Services.AddScoped<ValriRex.Foco.Backend.DTOs.Interfaces.Servicos.IUsuarioPerfilServico, ValriRex.Foco.Backend.Servicos.Servicos.UsuarioPerfilServico>();

        // log
        builder.Services.AddScoped<IBaseRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.Log>, ValriRex.Foco.Backend.Dados.Repositorios.BaseRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.Log>>();
        // Log is the only entity here bound to the plain IBaseRepositorio<T> and
        // BaseRepositorio<T> instead of the log-generating variants. Code that asks for
        // IBaseGeraLogRepositorio<Log> would find no registration.
        builder.Services.AddScoped<ValriRex.Foco.Backend.DTOs.Interfaces.Servicos.ILogServico, ValriRex.Foco.Backend.Servicos.Servicos.LogServico>();

        // permissao
        builder.Services.AddScoped<IBaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.Permissao>, ValriRex.Foco.Backend.Dados.Repositorios.BaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.Permissao>>();
        builder.Services.AddScoped<ValriRex.Foco.Backend.DTOs.Interfaces.Servicos.IPermissaoServico, ValriRex.Foco.Backend.Servicos.Servicos.PermissaoServico>();

        // usuario perfil permissao
        builder.Services.AddScoped<IBaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.UsuarioPerfilPermissao>, ValriRex.Foco.Backend.Dados.Repositorios.BaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.UsuarioPerfilPermissao>>();
        builder.Services.AddScoped<ValriRex.Foco.Backend.DTOs.Interfaces.Servicos.IUsuarioPerfilPermissaoServico, ValriRex.Foco.Backend.Servicos.Servicos.UsuarioPerfilPermissaoServico>();

        // funcionario vale transporte tipo cartao
        builder.Services.AddScoped<IBaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.Funcionariovaletransportetipocartao>, ValriRex.Foco.Backend.Dados.Repositorios.BaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.Funcionariovaletransportetipocartao>>();
        // The entity type names here (Funcionariovaletransportetipocartao and the recharge types
        // below) are spelled differently from their service names. Any change must keep the exact
        // casing of the entity classes.
        builder.Services.AddScoped<ValriRex.Foco.Backend.DTOs.Interfaces.Servicos.IFuncionarioValeTransporteTipoCartaoServico, ValriRex.Foco.Backend.Servicos.Servicos.FuncionarioValeTransporteTipoCartaoServico>();


        // funcionario vale transporte
        builder.Services.AddScoped<IBaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.Funcionariovaletransporte>, ValriRex.Foco.Backend.Dados.Repositorios.BaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.Funcionariovaletransporte>>();
        builder.Services.AddScoped<ValriRex.Foco.Backend.DTOs.Interfaces.Servicos.IFuncionarioValeTransporteServico, ValriRex.Foco.Backend.Servicos.Servicos.FuncionarioValeTransporteServico>();

        // recarga vale transporte
        builder.Services.AddScoped<IBaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.Recargavaletransporte>, ValriRex.Foco.Backend.Dados.Repositorios.BaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.Recargavaletransporte>>();
        builder.Services.AddScoped<ValriRex.Foco.Backend.DTOs.Interfaces.Servicos.IRecargaValeTransporteServico, ValriRex.Foco.Backend.Servicos.Servicos.RecargaValeTransporteServico>();

        // recarga vale transporte item
        builder.Services.AddScoped<IBaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.Recargavaletransporteitem>, ValriRex.Foco.Backend.Dados.Repositorios.BaseGeraLogRepositorio<ValriRex.Foco.Backend.Dominio.Entidades.Recargavaletransporteitem>>();
        // This is the last entity pair. Adding a new entity means adding both lines in the same
        // form.
        builder.Services.AddScoped<ValriRex.Foco.Backend.DTOs.Interfaces.Servicos.IRecargaValeTransporteItemServico, ValriRex.Foco.Backend.Servicos.Servicos.RecargaValeTransporteItemServico>();

        // Adds RespostaErroExceptionFilter globally, so it runs for every controller action
        // without per-controller attributes.
        builder.Services.AddMvc(options => options.Filters.Add(typeof(RespostaErroExceptionFilter))).AddJsonOptions(opts =>
        {
            // JsonStringEnumConverter writes enum values as their member names instead of numbers.
            // For example, a member named Ativo serialises as "Ativo" rather than its integer
            // value, and the same names are accepted when reading request bodies.
            opts.JsonSerializerOptions.Converters.Add(new JsonStringEnumConverter());
        });

        // Turns off the automatic 400 response for invalid model state on [ApiController]
        // controllers. Actions now receive invalid models and must check ModelState themselves.
        builder.Services.Configure<ApiBehaviorOptions>(options => { options.SuppressModelStateInvalidFilter = true; });
        // AutoMapper scans the assemblies returned by GetAssemblies, which are only those already
        // loaded at this point. Profiles in an assembly that has not yet been loaded are not
        // registered.
        builder.Services.AddAutoMapper(AppDomain.CurrentDomain.GetAssemblies());

        // Only a default policy is defined, and the parameterless UseCors call later applies it to
        // every endpoint.
        builder.Services.AddCors(options =>
        {
            options.AddDefaultPolicy(
                policy =>
                {
                    // Exactly these two origins may make cross-origin calls, with any method and
                    // header. AllowCredentials is not set, so browsers will not send cookies on
                    // those calls.
                    policy.WithOrigins("https://localhost", "https://app.example")
                                        .AllowAnyMethod()
                        .AllowAnyHeader();
                });
        });

        builder.Services.AddSwaggerGen(c =>
        {
            // The scheme is declared as an API key in the Authorization header, not an HTTP bearer
            // scheme. The Swagger UI therefore sends exactly what the user types, which is why the
            // description asks for the "Bearer " prefix.
            c.AddSecurityDefinition("Bearer", new OpenApiSecurityScheme
            {
                Name = "Authorization",
                Type = SecuritySchemeType.ApiKey,
                Scheme = "Bearer",
                BearerFormat = "JWT",
                In = ParameterLocation.Header,
                Description = "JWT Authorization Header - utilizado com Bearer Authentication.\r\n\r\n" +
                              " Digite 'Bearer' [espaço] e então seu token no campo abaixo.\r\n\r\n" +
                              " Exemplo (informar sem as aspas): 'Bearer 12345abcdef'" +
                              "",
            });
            // Applies the scheme to every operation in the document, so the Swagger UI sends the
            // entered header on all calls.
            c.AddSecurityRequirement(new OpenApiSecurityRequirement
            {
                        {
                            new OpenApiSecurityScheme
                            {
                                // The reference Id must match the name given to
                                // AddSecurityDefinition ("Bearer"), or the requirement points at
                                // no scheme.
                                Reference = new OpenApiReference
                                {
                                    Type = ReferenceType.SecurityScheme,
                                    Id = "Bearer"
                                }
                            },
                            new string[] { }
                        }
            });
        });
       
        // Builds the container. Registrations are fixed from here on, and the remaining lines only
        // configure the app and its pipeline.
        var app = builder.Build();
        // Sem o arquivo, as URLs ficam como estão.
        ConfigurarPublishApi.ConfigurarPublishApi_Arquivo(ref app, Path.Combine(app.Environment.ContentRootPath, "PublishConfig", "config_foco.json"));
        // The timer is handed the built app before any middleware is added and before Run. This
        // gives it access to the app's service provider.
        Temporizador.IniciarTemporizador(app);

        // The Swagger document and UI are only served when the environment is Development.
        if (app.Environment.IsDevelopment())
        {
            app.UseSwagger();
            app.UseSwaggerUI(c =>
            {
                // The endpoint path is where UseSwagger publishes the v1 document by default. The
                // UI needs it to load the operations.
                c.SwaggerEndpoint("/swagger/v1/swagger.json", "FocoApi v1");
                // An empty RoutePrefix serves the Swagger UI at the site root instead of under
                // /swagger.
                c.RoutePrefix = string.Empty;
            });
        }

        // CORS comes before authentication so that cross-origin preflight requests get their CORS
        // headers without being challenged.
        app.UseCors();
        // Plain HTTP requests are redirected to HTTPS before authentication reads any header.
        app.UseHttpsRedirection();
        // Authentication must run before authorization. It sets HttpContext.User, which the
        // authorization middleware then checks against each endpoint's policies.
        app.UseAuthentication();
        app.UseAuthorization();

        // Maps attribute-routed controller endpoints. This only works because AddControllers
        // registered them above.
        app.MapControllers();

        // Blocks here, serving requests until the host shuts down.
        app.Run();
    }
}
