using System.Net;
using System.Net.Http.Json;
using System.Text.Json.Nodes;
using ValriRex.Foco.Backend.Dominio.Entidades;
using Xunit;

namespace ValriRex.Foco.Backend.Tests
{
    /// <summary>
    /// The Collection attribute puts this class in the "api" xUnit collection, so its tests never
    /// run in parallel with other tests of that collection. The Api instance reaches the class
    /// through the constructor.
    /// </summary>
    [Collection("api")]
    public class ConsultasEmpresaTestes
    {
        private readonly Api _api;

        public ConsultasEmpresaTestes(Api api) => _api = api;

        /// <summary>
        /// Reads one field of every array element as text and keeps the array order, so tests can
        /// compare whole ordered lists. A missing element or field throws, which fails the test.
        /// Booleans come out as "true" or "false".
        /// </summary>
        private static List<string> Campo(JsonNode lista, string campo) => lista.AsArray().Select(x => x![campo]!.ToString()).ToList();

        /// <summary>
        /// Returns only the status code, for requests that are expected to give 204 or an error and
        /// have no body to read.
        /// </summary>
        private HttpStatusCode Status(string url) => _api.Enviar(HttpMethod.Get, url).Status;

        /// <summary>
        /// Posts the body and returns the new row's id, read as an int from the response field
        /// chave (for example "idCargo").
        /// </summary>
        private int Inserir(string url, object corpo, string chave) => _api.Post(url, corpo)[chave]!.GetValue<int>();

        /// <summary>
        /// Relies on seeded lookup data given as exact lists. Estado filtered by idPais=2 must
        /// yield only Buenos Aires, and Cidade filtered by uf=SP exactly Campinas then São Paulo,
        /// so changing the seed breaks these checks. Sexo goes through Take(2), so rows after the
        /// first two don't matter.
        /// </summary>
        [Fact]
        public void Consultas_ListamFiltramEBuscamPorId()
        {
            Assert.Contains("Brasil", Campo(_api.Get("/api/Pais/todos"), "nome"));
            Assert.Equal("Argentina", _api.Get("/api/Pais/2")["nome"]!.ToString());
            Assert.Equal(["Buenos Aires"], Campo(_api.Get("/api/Estado/todos?idPais=2"), "nome"));
            Assert.Contains("SP", Campo(_api.Get("/api/Estado/todos"), "sigla"));
            Assert.Contains("BA", Campo(_api.Get("/api/Estado/todos"), "sigla"));
            Assert.Equal(["Campinas", "São Paulo"], Campo(_api.Get("/api/Cidade/todos?uf=SP"), "nome"));
            Assert.Contains("Curitiba", Campo(_api.Get("/api/Cidade/todos"), "nome"));
            Assert.Equal("Rio de Janeiro", _api.Get("/api/Cidade/3")["nome"]!.ToString());
            Assert.Equal(["Masculino", "Feminino"], Campo(_api.Get("/api/Sexo/todos"), "descricao").Take(2));
            Assert.Contains("Casado(a)", Campo(_api.Get("/api/EstadoCivil/todos"), "descricao"));
            Assert.Equal("Viúvo(a)", _api.Get("/api/EstadoCivil/4")["descricao"]!.ToString());
            Assert.Contains("Ensino Médio", Campo(_api.Get("/api/Escolaridade/todos"), "descricao"));
            Assert.Equal("Ensino Superior", _api.Get("/api/Escolaridade/3")["descricao"]!.ToString());
            Assert.Contains("Cônjuge", Campo(_api.Get("/api/FuncionarioDependenteTipo/todos"), "descricao"));
            Assert.Equal("Filho(a)", _api.Get("/api/FuncionarioDependenteTipo/1")["descricao"]!.ToString());
            // With ativo=false every row returned must carry ativo false. With ativo=true
            // Aposentadoria is absent, and with no filter it is back, so leaving the parameter out
            // returns both states.
            JsonNode inativos = _api.Get("/api/FuncionarioMotivoInativacao/todos?ativo=false");
            Assert.Contains("Aposentadoria", Campo(inativos, "descricao"));
            Assert.All(Campo(inativos, "ativo"), a => Assert.Equal("false", a));
            Assert.DoesNotContain("Aposentadoria", Campo(_api.Get("/api/FuncionarioMotivoInativacao/todos?ativo=true"), "descricao"));
            Assert.Contains("Aposentadoria", Campo(_api.Get("/api/FuncionarioMotivoInativacao/todos"), "descricao"));
            Assert.Equal("Demissão", _api.Get("/api/FuncionarioMotivoInativacao/2")["descricao"]!.ToString());

            // An id that does not exist answers 204 No Content on GET, not 404, on every listed
            // route. 999999 must stay an unused id in all of these tables.
            foreach (string rota in new[] { "Pais", "Cidade", "EstadoCivil", "Escolaridade", "FuncionarioDependenteTipo", "FuncionarioMotivoInativacao", "NotificacaoTipo", "Cargo", "Departamento", "Empresa", "EmpresaCargo", "EmpresaDepartamento" })
                Assert.Equal(HttpStatusCode.NoContent, Status($"/api/{rota}/999999"));
        }

        [Fact]
        public void NotificacaoTipo_PaginaFiltraOrdenaEBuscaPorId()
        {
            string url = "/api/NotificacaoTipo?Descricao=" + Uri.EscapeDataString("Experiência") + "&OrdenarPor=Descricao&TamanhoPagina=1";
            JsonNode desc = _api.Get(url + "&IsDecrescente=true");
            Assert.Equal(2, desc["totalLinhas"]!.GetValue<int>());
            Assert.Equal(["2"], Campo(desc["listaOutputDto"]!, "idTipoNotificacao"));
            Assert.Equal(["4"], Campo(_api.Get(url + "&IsDecrescente=false")["listaOutputDto"]!, "idTipoNotificacao"));
            Assert.Equal(["3"], Campo(_api.Get("/api/NotificacaoTipo?TamanhoPagina=1&NumeroPagina=3")["listaOutputDto"]!, "idTipoNotificacao"));
            Assert.Equal(["1", "2", "3", "4"], Campo(_api.Get("/api/NotificacaoTipo/todos"), "idTipoNotificacao").Take(4));
            Assert.Equal("Afastamento", _api.Get("/api/NotificacaoTipo/3")["descricao"]!.ToString());
        }

        /// <summary>
        /// Guid "N" format gives 32 hex digits with no hyphens, so the Descricao filter on g counts
        /// only the rows this test makes. The filter also matches g + " 1", so it is not an
        /// exact-equality match.
        /// </summary>
        [Fact]
        public void Cargo_PaginaInsereAlteraEValida()
        {
            string g = Guid.NewGuid().ToString("N");
            int id = Inserir("/api/Cargo", new { descricao = g + " 1" }, "idCargo");
            Inserir("/api/Cargo", new { descricao = g + " 2" }, "idCargo");
            Inserir("/api/Cargo", new { descricao = g + " 3" }, "idCargo");
            _api.ConferirLog("Cargo", "INSERT", "IdCargo", id);

            JsonNode pagina = _api.Get($"/api/Cargo?Descricao={g}&TamanhoPagina=2&NumeroPagina=2");
            Assert.Equal(3, pagina["totalLinhas"]!.GetValue<int>());
            Assert.Equal([g + " 3"], Campo(pagina["listaOutputDto"]!, "descricao"));
            Assert.Equal(3, _api.Get($"/api/Cargo/todos?Descricao={g}").AsArray().Count);

            // The PUT returns the updated row, and the GET after it shows the change was stored,
            // not just echoed back.
            Assert.Equal(g + " X", _api.Put($"/api/Cargo/{id}", new { descricao = g + " X" })["descricao"]!.ToString());
            Assert.Equal(g + " X", _api.Get($"/api/Cargo/{id}")["descricao"]!.ToString());
            _api.ConferirLog("Cargo", "UPDATE", "IdCargo", id);

            // An empty descricao is refused with 400 on both POST and PUT.
            Assert.Equal(HttpStatusCode.BadRequest, _api.Enviar(HttpMethod.Post, "/api/Cargo", new { descricao = "" }).Status);
            Assert.Equal(HttpStatusCode.BadRequest, _api.Enviar(HttpMethod.Put, $"/api/Cargo/{id}", new { descricao = "" }).Status);
            // A GET of an unknown id gives 204, but a PUT to one gives 500 with a non-empty error
            // array as the body.
            var (status, erros) = _api.Enviar(HttpMethod.Put, "/api/Cargo/999999", new { descricao = g });
            Assert.Equal(HttpStatusCode.InternalServerError, status);
            Assert.NotEmpty(erros!.AsArray());
        }

        /// <summary>
        /// Posts through the raw HttpClient instead of the Post helper, so the test can see the 201
        /// Created status and the Location header. That header must end in the new row's own GET
        /// route.
        /// </summary>
        [Fact]
        public void Departamento_InsereComLocationPaginaEAltera()
        {
            string g = Guid.NewGuid().ToString("N");
            HttpResponseMessage resposta = _api.Cliente.PostAsJsonAsync("/api/Departamento", new { descricao = g }).Result;
            Assert.Equal(HttpStatusCode.Created, resposta.StatusCode);
            int id = resposta.Content.ReadFromJsonAsync<JsonNode>().Result!["idDepartamento"]!.GetValue<int>();
            Assert.EndsWith($"/api/Departamento/{id}", resposta.Headers.Location!.ToString());
            _api.ConferirLog("Departamento", "INSERT", "IdDepartamento", id);
            Inserir("/api/Departamento", new { descricao = g + " 2" }, "idDepartamento");

            // Two rows contain g (g and g + " 2"). With one row per page, totalLinhas is 2 and the
            // first page holds the row inserted first.
            JsonNode pagina = _api.Get($"/api/Departamento?Descricao={g}&TamanhoPagina=1");
            Assert.Equal(2, pagina["totalLinhas"]!.GetValue<int>());
            Assert.Equal([g], Campo(pagina["listaOutputDto"]!, "descricao"));
            Assert.Equal(2, _api.Get($"/api/Departamento/todos?Descricao={g}").AsArray().Count);
            Assert.Equal(g + " X", _api.Put($"/api/Departamento/{id}", new { descricao = g + " X" })["descricao"]!.ToString());
            Assert.Equal(g + " X", _api.Get($"/api/Departamento/{id}")["descricao"]!.ToString());
            Assert.Equal(HttpStatusCode.BadRequest, _api.Enviar(HttpMethod.Post, "/api/Departamento", new { descricao = "" }).Status);
        }

        /// <summary>
        /// Companies B, A and C are inserted in that order; B and C are active and A is not.
        /// Ordering by Nome with two per page gives C, B descending and A, B ascending, so the
        /// order follows the name, not the insertion. Ativo=false leaves only A.
        /// </summary>
        [Fact]
        public void Empresa_FiltraOrdenaPorNomeInsereEAltera()
        {
            string g = Guid.NewGuid().ToString("N");
            int idB = Inserir("/api/Empresa", new { nome = g + " B", cnpj = "11.111.111/0001-11", ativo = true }, "idEmpresa");
            int idA = Inserir("/api/Empresa", new { nome = g + " A", cnpj = "22.222.222/0001-22", ativo = false }, "idEmpresa");
            Inserir("/api/Empresa", new { nome = g + " C", cnpj = "33.333.333/0001-33", ativo = true }, "idEmpresa");

            string url = $"/api/Empresa?Nome={g}&OrdenarPor=Nome&TamanhoPagina=2";
            JsonNode desc = _api.Get(url + "&IsDecrescente=true");
            Assert.Equal(3, desc["totalLinhas"]!.GetValue<int>());
            Assert.Equal([g + " C", g + " B"], Campo(desc["listaOutputDto"]!, "nome"));
            Assert.Equal([g + " A", g + " B"], Campo(_api.Get(url)["listaOutputDto"]!, "nome"));
            Assert.Equal([g + " A"], Campo(_api.Get($"/api/Empresa?Nome={g}&Ativo=false")["listaOutputDto"]!, "nome"));

            List<string> inativas = Campo(_api.Get("/api/Empresa/todos?ativo=false"), "nome");
            Assert.Contains(g + " A", inativas);
            Assert.DoesNotContain(g + " B", inativas);
            Assert.Contains(g + " B", Campo(_api.Get("/api/Empresa/todos"), "nome"));

            // The PUT replaces every field, ativo included. Reading idA afterwards checks that
            // only the row in the route changed.
            JsonNode alterada = _api.Put($"/api/Empresa/{idB}", new { nome = g + " Z", cnpj = "44.444.444/0001-44", ativo = false });
            Assert.Equal("44.444.444/0001-44", alterada["cnpj"]!.ToString());
            Assert.False(_api.Get($"/api/Empresa/{idB}")["ativo"]!.GetValue<bool>());
            Assert.Equal(g + " A", _api.Get($"/api/Empresa/{idA}")["nome"]!.ToString());
            // cnpj "1" is accepted in NovaEmpresa, so the 400 here comes from the empty nome.
            Assert.Equal(HttpStatusCode.BadRequest, _api.Enviar(HttpMethod.Post, "/api/Empresa", new { nome = "", cnpj = "1", ativo = true }).Status);
        }

        /// <summary>
        /// Creates a company, a Cargo and a Departamento that share one fresh Guid, and returns
        /// their ids. The three stay unlinked until a test posts an EmpresaCargo or
        /// EmpresaDepartamento row.
        /// </summary>
        private (int Empresa, int Cargo, int Departamento) NovaEmpresa()
        {
            string g = Guid.NewGuid().ToString("N");
            return (Inserir("/api/Empresa", new { nome = g, cnpj = "1", ativo = true }, "idEmpresa"),
                Inserir("/api/Cargo", new { descricao = g }, "idCargo"),
                Inserir("/api/Departamento", new { descricao = g }, "idDepartamento"));
        }

        [Fact]
        public void EmpresaCargo_InsereListaAlteraEExclui()
        {
            var (empresa, cargo, _) = NovaEmpresa();
            // The second call is made only to get another Cargo id; the company and department it
            // also creates are left unused.
            int outroCargo = NovaEmpresa().Cargo;
            int id = Inserir("/api/EmpresaCargo", new { idEmpresa = empresa, idCargo = cargo }, "idEmpresaCargo");
            Inserir("/api/EmpresaCargo", new { idEmpresa = empresa, idCargo = outroCargo }, "idEmpresaCargo");

            // The company has two links. With one row per page, the first page holds the link
            // inserted first.
            JsonNode pagina = _api.Get($"/api/EmpresaCargo?IdEmpresa={empresa}&TamanhoPagina=1");
            Assert.Equal(2, pagina["totalLinhas"]!.GetValue<int>());
            Assert.Equal([id.ToString()], Campo(pagina["listaOutputDto"]!, "idEmpresaCargo"));
            // Filtering by both company and Cargo narrows the two links to the one that uses
            // cargo.
            Assert.Equal([id.ToString()], Campo(_api.Get($"/api/EmpresaCargo/todos?IdEmpresa={empresa}&IdCargo={cargo}"), "idEmpresaCargo"));

            Assert.Equal(outroCargo, _api.Put($"/api/EmpresaCargo/{id}", new { idEmpresa = empresa, idCargo = outroCargo })["idCargo"]!.GetValue<int>());
            Assert.Equal(outroCargo, _api.Get($"/api/EmpresaCargo/{id}")["idCargo"]!.GetValue<int>());
            // A body without idCargo is refused with 400.
            Assert.Equal(HttpStatusCode.BadRequest, _api.Enviar(HttpMethod.Post, "/api/EmpresaCargo", new { idEmpresa = empresa }).Status);

            // DELETE answers 204, and a GET afterwards also gives 204, as for any unknown id. A
            // second DELETE of the same id gives 500.
            Assert.Equal(HttpStatusCode.NoContent, _api.Enviar(HttpMethod.Delete, $"/api/EmpresaCargo/{id}").Status);
            Assert.Equal(HttpStatusCode.NoContent, Status($"/api/EmpresaCargo/{id}"));
            _api.ConferirLog("EmpresaCargo", "DELETE", "IdEmpresaCargo", id);
            Assert.Equal(HttpStatusCode.InternalServerError, _api.Enviar(HttpMethod.Delete, $"/api/EmpresaCargo/{id}").Status);
        }

        /// <summary>
        /// The same company and department pair is posted twice and both rows are kept with
        /// different ids. So page 2 of size 1 holds exactly one row, and deleting one row leaves
        /// the other.
        /// </summary>
        [Fact]
        public void EmpresaDepartamento_InsereListaEExclui()
        {
            var (empresa, _, departamento) = NovaEmpresa();
            int id = Inserir("/api/EmpresaDepartamento", new { idEmpresa = empresa, idDepartamento = departamento }, "idEmpresaDepartamento");
            Inserir("/api/EmpresaDepartamento", new { idEmpresa = empresa, idDepartamento = departamento }, "idEmpresaDepartamento");

            JsonNode pagina = _api.Get($"/api/EmpresaDepartamento?IdEmpresa={empresa}&TamanhoPagina=1&NumeroPagina=2");
            Assert.Equal(2, pagina["totalLinhas"]!.GetValue<int>());
            Assert.Single(pagina["listaOutputDto"]!.AsArray());
            Assert.Equal(2, _api.Get($"/api/EmpresaDepartamento/todos?IdEmpresa={empresa}").AsArray().Count);
            Assert.Equal(departamento, _api.Get($"/api/EmpresaDepartamento/{id}")["idDepartamento"]!.GetValue<int>());
            // A body without idEmpresa is refused with 400.
            Assert.Equal(HttpStatusCode.BadRequest, _api.Enviar(HttpMethod.Post, "/api/EmpresaDepartamento", new { idDepartamento = departamento }).Status);

            Assert.Equal(HttpStatusCode.NoContent, _api.Enviar(HttpMethod.Delete, $"/api/EmpresaDepartamento/{id}").Status);
            Assert.Equal(HttpStatusCode.NoContent, Status($"/api/EmpresaDepartamento/{id}"));
            _api.ConferirLog("EmpresaDepartamento", "DELETE", "IdEmpresaDepartamento", id);
            Assert.Single(_api.Get($"/api/EmpresaDepartamento/todos?IdEmpresa={empresa}").AsArray());
        }
    }
}
