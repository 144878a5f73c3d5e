/*
 * Checks the API's entry points over HTTP: login, the token requirement, Swagger and the static
 * page, logout, and the CORS preflight. Each test uses the shared Api fixture of the "api"
 * collection. Its authenticated Cliente is compared with fresh anonymous clients from
 * CreateClient, so a refusal can't be hidden by the fixture's token.
 */
using System.Net;
using System.Net.Http.Json;
using Xunit;

namespace ValriRex.Foco.Backend.Tests
{
    [Collection("api")]
    public class InicioTestes
    {
        private readonly Api _api;

        public InicioTestes(Api api) => _api = api;

        [Fact]
        public void Login_DaToken_E_RecusaSenhaErradaOuCorpoVazio()
        {
            // The shared client must already carry an Authorization header before any request in
            // this class is sent.
            Assert.NotNull(_api.Cliente.DefaultRequestHeaders.Authorization);

            HttpClient anonimo = _api.CreateClient();
            // A wrong password is refused with 401, while a body with no fields at all is rejected
            // earlier with 400.
            Assert.Equal(HttpStatusCode.Unauthorized, anonimo.PostAsJsonAsync("/api/Login", new { userName = "admin", password = "errada" }).Result.StatusCode);
            Assert.Equal(HttpStatusCode.BadRequest, anonimo.PostAsJsonAsync("/api/Login", new { }).Result.StatusCode);
        }

        [Fact]
        public void DataAtual_ExigeToken()
        {
            Assert.Equal(HttpStatusCode.Unauthorized, _api.CreateClient().GetAsync("/api/DataAtual").Result.StatusCode);

            DateTime agora = _api.Get("/api/DataAtual").GetValue<DateTime>();
            // The server's current time must be within one minute of the test's local clock.
            Assert.True(Math.Abs((agora - DateTime.Now).TotalMinutes) < 1);
        }

        [Fact]
        public void Swagger_E_Logout_Respondem()
        {
            HttpClient anonimo = _api.CreateClient();
            Assert.Equal(HttpStatusCode.OK, anonimo.GetAsync("/swagger/v1/swagger.json").Result.StatusCode);
            Assert.Equal(HttpStatusCode.OK, anonimo.GetAsync("/index.html").Result.StatusCode);
            Assert.Equal(HttpStatusCode.OK, _api.Cliente.PostAsync("/api/Logout", null).Result.StatusCode);
        }

        [Fact]
        public void Cors_AdmiteSoAsOrigensDaLista()
        {
            string? Origem(string origem)
            {
                HttpRequestMessage requisicao = new(HttpMethod.Options, "/api/Empresa");
                requisicao.Headers.Add("Origin", origem);
                requisicao.Headers.Add("Access-Control-Request-Method", "GET");
                HttpResponseMessage resposta = _api.CreateClient().SendAsync(requisicao).Result;
                // Returns null when the preflight answer has no Access-Control-Allow-Origin
                // header; Single throws if the header holds more than one value.
                return resposta.Headers.TryGetValues("Access-Control-Allow-Origin", out var valores) ? valores.Single() : null;
            }

            // An origin on the list is echoed back exactly, and one off the list gets no header at
            // all.
            Assert.Equal("https://localhost", Origem("https://localhost"));
            Assert.Null(Origem("https://outro.test"));
        }
    }
}
