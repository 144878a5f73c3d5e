/*
 * Exercises registration, profiles, permissions, profile links, notifications, the write log and
 * the background notification timer through the HTTP API. Every test builds its own rows with
 * random suffixes from U, so tests that share one database don't see each other's data.
 * NovoUsuario registers through /api/Cadastro and asserts success, and the small helpers read
 * typed fields from the JsonNode responses. Two tests make the second step of registration fail,
 * once with a database trigger and once with a DispatchProxy over IUsuarioServico. Both then check
 * that neither the listing nor login can find the user afterwards. The timer tests start a second
 * host and poll for the notifications it writes.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Mvc.Testing;
using System.Reflection;
using Microsoft.AspNetCore.TestHost;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Interfaces.Servicos;
using ValriRex.Foco.Backend.Servicos.Servicos;
using Xunit;

namespace ValriRex.Foco.Backend.Tests
{
    [Collection("api")]
    public class UsuarioNotificacaoTestes
    {
        /// <summary>
        /// This password is accepted at registration, unlike "abc", which the tests below show is
        /// refused; it is reused to log in as each new user.
        /// </summary>
        private const string Senha = "Senha@123";
        private readonly Api _api;

        public UsuarioNotificacaoTestes(Api api) => _api = api;

        /// <summary>
        /// Ten hex characters of a new GUID keep names and descriptions unique across tests and
        /// runs that share one database.
        /// </summary>
        private static string U() => Guid.NewGuid().ToString("N")[..10];

        /// <summary>
        /// A missing field makes the indexer return null, and the call on it then throws, so a
        /// renamed JSON property fails the test at this read.
        /// </summary>
        private static int I(JsonNode? n, string campo) => n![campo]!.GetValue<int>();

        private static string S(JsonNode? n, string campo) => n![campo]!.GetValue<string>();

        private JsonArray Lista(string url) => _api.Get(url).AsArray();

        /// <summary>
        /// Paged endpoints wrap their rows in listaOutputDto next to totalLinhas; this returns only
        /// the rows.
        /// </summary>
        private JsonArray Pagina(string url) => _api.Get(url)["listaOutputDto"]!.AsArray();

        private int NovoPerfil() => I(_api.Post("/api/UsuarioPerfil", new { descricao = "p" + U() }), "idPerfil");

        /// <summary>
        /// Uses a fresh anonymous client and returns only the status code. A refused login
        /// therefore doesn't throw and never touches the shared client's header.
        /// </summary>
        private HttpStatusCode Login(string usuario, string senha) =>
            _api.CreateClient().PostAsJsonAsync("/api/Login", new { userName = usuario, password = senha }).Result.StatusCode;

        private (int Id, string Nome) NovoUsuario(int idPerfil)
        {
            string nome = "u" + U();
            // The assertion message includes the response body, so a refused registration shows
            // the server's errors.
            var (status, json) = _api.Enviar(HttpMethod.Post, "/api/Cadastro", new { userName = nome, email = nome + "@t.com", password = Senha, idPerfil });
            Assert.True(status == HttpStatusCode.OK, $"{status} {json}");
            // The response must echo the requested profile, which catches a registration that
            // drops idPerfil.
            Assert.Equal(idPerfil, I(json, "idPerfil"));
            return (I(json, "id"), nome);
        }

        [Fact]
        public void Cadastro_Cria_Loga_Filtra_E_AlteraDetalhes()
        {
            int perfil = NovoPerfil(), perfil2 = NovoPerfil();
            var (id, nome) = NovoUsuario(perfil);
            // Proves the new account can authenticate with the password given at registration.
            _api.Logar(nome, Senha);

            // Filtering by the first profile returns exactly this user, while the second profile,
            // which has no users yet, returns none.
            Assert.Equal(id, I(Assert.Single(Lista($"/api/Cadastro?IdPerfil={perfil}")), "id"));
            Assert.Empty(Lista($"/api/Cadastro?IdPerfil={perfil2}"));
            Assert.Equal(nome, S(_api.Get($"/api/Cadastro/{id}"), "userName"));

            string novo = nome + "x";
            // A single PATCH changes the name, email and profile together, and the response
            // reflects the new profile.
            var (status, json) = _api.Enviar(HttpMethod.Patch, "/api/Cadastro", new { id, userName = novo, email = novo + "@t.com", idPerfil = perfil2 });
            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal(perfil2, I(json, "idPerfil"));
            // The Email filter is given "{novo}@t" without ".com" and still finds the user, so it
            // matches a partial value; the three filters combine to a single row.
            Assert.Equal(novo + "@t.com", S(Assert.Single(Lista($"/api/Cadastro?IdPerfil={perfil2}&UserName={novo}&Email={novo}@t")), "email"));
            // Logging in under the new name with the unchanged password shows that the rename kept
            // the credentials.
            _api.Logar(novo, Senha);
        }

        [Fact]
        public void Cadastro_TrocaSenha_E_SenhaRecusadaDa500ComErros()
        {
            var (id, nome) = NovoUsuario(NovoPerfil());
            Assert.Equal(HttpStatusCode.OK, _api.Enviar(HttpMethod.Patch, "/api/Cadastro/password", new { id, password = "Nova@4567" }).Status);
            // Once the password has changed, the old one must be refused.
            Assert.Equal(HttpStatusCode.Unauthorized, Login(nome, Senha));
            _api.Logar(nome, "Nova@4567");

            // A weak password gets 500 with a non-empty JSON array of errors rather than 400, and
            // the password set before it stays valid.
            var (s1, e1) = _api.Enviar(HttpMethod.Patch, "/api/Cadastro/password", new { id, password = "abc" });
            Assert.Equal(HttpStatusCode.InternalServerError, s1);
            Assert.NotEmpty(e1!.AsArray());
            _api.Logar(nome, "Nova@4567");

            string outro = "u" + U();
            // The same refusal on creation must leave no user behind that the UserName filter
            // could find.
            var (s2, e2) = _api.Enviar(HttpMethod.Post, "/api/Cadastro", new { userName = outro, email = outro + "@t.com", password = "abc", idPerfil = 1 });
            Assert.Equal(HttpStatusCode.InternalServerError, s2);
            Assert.NotEmpty(e2!.AsArray());
            Assert.Empty(Lista($"/api/Cadastro?UserName={outro}"));
        }

        [Fact]
        public void Cadastro_DesfazUsuarioDoLogin_QuandoLadoFocoFalha()
        {
            // Sem FKs, o banco aceita qualquer IdPerfil: um gatilho o faz recusar este valor.
            _api.Banco(ctx => ctx.Database.ExecuteSqlRaw("CREATE TRIGGER IF NOT EXISTS teste_recusa_perfil BEFORE UPDATE ON AspNetUsers FOR EACH ROW " +
                "BEGIN IF NEW.IdPerfil = -999 THEN SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'perfil recusado'; END IF; END"));
            // The trigger fires only on UPDATE, so the user row already exists when the write of
            // the profile fails. The 500, the empty listing and the 401 login together show that
            // this row did not survive.
            try
            {
                string nome = "u" + U();
                var (status, _) = _api.Enviar(HttpMethod.Post, "/api/Cadastro", new { userName = nome, email = nome + "@t.com", password = Senha, idPerfil = -999 });
                Assert.Equal(HttpStatusCode.InternalServerError, status);
                Assert.Empty(Lista($"/api/Cadastro?UserName={nome}"));
                Assert.Equal(HttpStatusCode.Unauthorized, Login(nome, Senha));
            }
            finally
            {
                // The trigger is dropped in finally so other tests sharing the database never meet
                // it, even when an assertion above fails.
                _api.Banco(ctx => ctx.Database.ExecuteSqlRaw("DROP TRIGGER IF EXISTS teste_recusa_perfil"));
            }
        }

        /// <summary>
        /// O serviço de usuários do programa, com o Insert devolvendo falha sem lançar exceção.
        /// </summary>
        public class UsuarioInsertFalha : DispatchProxy
        {
            /// <summary>
            /// This is the real service, set right after DispatchProxy.Create; every call except
            /// Insert is forwarded to it with the same arguments.
            /// </summary>
            internal IUsuarioServico Real = null!;

            /// <summary>
            /// Insert returns Consulta.Falha("falha") instead of throwing, so the test covers a
            /// failure that comes back as a result value rather than an exception.
            /// </summary>
            protected override object? Invoke(MethodInfo? metodo, object?[]? argumentos) =>
                metodo!.Name == nameof(IUsuarioServico.Insert) ? Consulta.Falha<ReadUsuarioDto_Perfil>("falha") : metodo.Invoke(Real, argumentos);
        }

        [Fact]
        public void Cadastro_DesfazUsuarioDoLogin_QuandoLadoFocoDevolveFalha()
        {
            // A derived host replaces IUsuarioServico per scope with the proxy. The using disposes
            // that host, so the replacement never reaches other tests.
            using var fabrica = _api.Fabrica.WithWebHostBuilder(b => b.ConfigureTestServices(s => s.AddScoped(sp =>
            {
                // The cast through object reaches the proxy's Real field, which is filled with a
                // UsuarioServico built from the same scope's services.
                IUsuarioServico proxy = DispatchProxy.Create<IUsuarioServico, UsuarioInsertFalha>();
                ((UsuarioInsertFalha)(object)proxy).Real = ActivatorUtilities.CreateInstance<UsuarioServico>(sp);
                return proxy;
            })));
            HttpClient cliente = fabrica.CreateClient();
            // The new host's client gets the shared client's token instead of logging in again.
            cliente.DefaultRequestHeaders.Authorization = _api.Cliente.DefaultRequestHeaders.Authorization;

            string nome = "u" + U();
            var resposta = cliente.PostAsJsonAsync("/api/Cadastro", new { userName = nome, email = nome + "@t.com", password = Senha, idPerfil = 1 }).Result;
            Assert.Equal(HttpStatusCode.InternalServerError, resposta.StatusCode);
            // These checks go through the shared host, which sees the same data, and show that no
            // user was kept after the failed insert.
            Assert.Empty(Lista($"/api/Cadastro?UserName={nome}"));
            Assert.Equal(HttpStatusCode.Unauthorized, Login(nome, Senha));
        }

        [Fact]
        public void UsuarioPerfil_Crud()
        {
            string d = "p" + U();
            int id = I(_api.Post("/api/UsuarioPerfil", new { descricao = d }), "idPerfil");
            // The Descricao filter is read through totalLinhas of the paged result, which must be
            // exactly 1 for this unique description.
            Assert.Equal(1, I(_api.Get($"/api/UsuarioPerfil?Descricao={d}"), "totalLinhas"));
            Assert.Contains(Lista("/api/UsuarioPerfil/todos"), x => I(x, "idPerfil") == id);
            Assert.Equal(d + "b", S(_api.Put($"/api/UsuarioPerfil/{id}", new { descricao = d + "b" }), "descricao"));
            Assert.Equal(d + "b", S(_api.Get($"/api/UsuarioPerfil/{id}"), "descricao"));
            Assert.Equal(HttpStatusCode.NoContent, _api.Enviar(HttpMethod.Delete, $"/api/UsuarioPerfil/{id}").Status);
            // A GET by id after deletion answers 204 No Content rather than 404.
            Assert.Equal(HttpStatusCode.NoContent, _api.Enviar(HttpMethod.Get, $"/api/UsuarioPerfil/{id}").Status);
        }

        [Fact]
        public void Permissao_DataCriacaoDoServico_PadraoMaisNovaPrimeiro()
        {
            string d = "perm" + U();
            JsonNode a = _api.Post("/api/Permissao", new { descricao = d + "a" });
            // dataCriacao isn't sent, so the service must set it to about the current time.
            Assert.True(Math.Abs((a["dataCriacao"]!.GetValue<DateTime>() - DateTime.Now).TotalMinutes) < 1);
            // Waiting more than a second gives the second permission a strictly later dataCriacao,
            // so the newest-first order below can't tie.
            Thread.Sleep(1100);
            int b = I(_api.Post("/api/Permissao", new { descricao = d + "b" }), "idPermissao");

            // Without an ordering parameter the page lists the newest first, so b comes before a.
            Assert.Equal(new[] { b, I(a, "idPermissao") }, Pagina($"/api/Permissao?Descricao={d}").Select(x => I(x, "idPermissao")));
            Assert.Equal(2, Lista($"/api/Permissao/todos?Descricao={d}").Count);
            Assert.Equal(d + "c", S(_api.Put($"/api/Permissao/{b}", new { descricao = d + "c" }), "descricao"));
            Assert.Equal(d + "c", S(_api.Get($"/api/Permissao/{b}"), "descricao"));
        }

        [Fact]
        public void UsuarioPerfilPermissao_Crud()
        {
            int perfil = NovoPerfil();
            int p1 = I(_api.Post("/api/Permissao", new { descricao = "perm" + U() }), "idPermissao");
            int p2 = I(_api.Post("/api/Permissao", new { descricao = "perm" + U() }), "idPermissao");
            int id = I(_api.Post("/api/UsuarioPerfilPermissao", new { idPerfil = perfil, idPermissao = p1 }), "idUsuarioPerfilPermissao");

            Assert.Equal(id, I(Assert.Single(Pagina($"/api/UsuarioPerfilPermissao?IdPerfil={perfil}")), "idUsuarioPerfilPermissao"));
            Assert.Single(Lista($"/api/UsuarioPerfilPermissao/todos?IdPermissao={p1}"));
            // PUT moves the link to the second permission, and the GET confirms the change was
            // stored.
            Assert.Equal(p2, I(_api.Put($"/api/UsuarioPerfilPermissao/{id}", new { idPerfil = perfil, idPermissao = p2 }), "idPermissao"));
            Assert.Equal(p2, I(_api.Get($"/api/UsuarioPerfilPermissao/{id}"), "idPermissao"));
            Assert.Equal(HttpStatusCode.NoContent, _api.Enviar(HttpMethod.Delete, $"/api/UsuarioPerfilPermissao/{id}").Status);
            // After the delete, the unique profile has no links left.
            Assert.Empty(Lista($"/api/UsuarioPerfilPermissao/todos?IdPerfil={perfil}"));
        }

        [Fact]
        public void UsuarioPerfilNotificacao_Crud()
        {
            int perfil = NovoPerfil();
            int id = I(_api.Post("/api/UsuarioPerfilNotificacao", new { idPerfil = perfil, idTipoNotificacao = 2 }), "idPerfilNotificacao");

            Assert.Equal(id, I(Assert.Single(Pagina($"/api/UsuarioPerfilNotificacao?IdPerfil={perfil}&IdTipoNotificacao=2")), "idPerfilNotificacao"));
            Assert.Single(Lista($"/api/UsuarioPerfilNotificacao/todos?IdPerfil={perfil}"));
            Assert.Equal(perfil, I(_api.Get($"/api/UsuarioPerfilNotificacao/{id}"), "idPerfil"));
            Assert.Equal(HttpStatusCode.NoContent, _api.Enviar(HttpMethod.Delete, $"/api/UsuarioPerfilNotificacao/{id}").Status);
            Assert.Equal(HttpStatusCode.NoContent, _api.Enviar(HttpMethod.Get, $"/api/UsuarioPerfilNotificacao/{id}").Status);
        }

        [Fact]
        public void Notificacao_Crud_Filtros_E_PadraoMaisNovaPrimeiro()
        {
            int u = NovoUsuario(NovoPerfil()).Id;
            int Nova(string d) => I(_api.Post("/api/Notificacao", new { idUsuario = u, idTipoNotificacao = 2, descricao = d, data = DateTime.Now }), "idNotificacao");
            int a = Nova("a"), b = Nova("b");

            // Both the paged and the full list order notifications newest first: b, which was
            // created last, comes before a.
            Assert.Equal(new[] { b, a }, Pagina($"/api/Notificacao?IdUsuario={u}&IdTipoNotificacao=2").Select(x => I(x, "idNotificacao")));
            Assert.Equal(new[] { b, a }, Lista($"/api/Notificacao/todos?IdUsuario={u}").Select(x => I(x, "idNotificacao")));
            // A DataMaximo of yesterday, in sortable "s" format, excludes notifications dated now.
            Assert.Empty(Pagina($"/api/Notificacao?IdUsuario={u}&DataMaximo={DateTime.Today.AddDays(-1):s}"));
            Assert.Empty(Pagina($"/api/Notificacao?IdUsuario={u}&IdTipoNotificacao=1"));

            // The visualizado route sets only the seen flag and returns the updated notification.
            Assert.True(_api.Put($"/api/Notificacao/visualizado/{a}", new { isVisualizado = true })["isVisualizado"]!.GetValue<bool>());
            Assert.True(_api.Get($"/api/Notificacao/{a}")["isVisualizado"]!.GetValue<bool>());
            Assert.Equal(a, I(Assert.Single(Pagina($"/api/Notificacao?IdUsuario={u}&IsVisualizado=true")), "idNotificacao"));
            Assert.Equal(HttpStatusCode.NoContent, _api.Enviar(HttpMethod.Delete, $"/api/Notificacao/{a}").Status);
            // After deleting a, only b is left for this user.
            Assert.Equal(b, I(Assert.Single(Lista($"/api/Notificacao/todos?IdUsuario={u}")), "idNotificacao"));
        }

        [Fact]
        public void Log_GravadoEmCadaEscritaComUsuarioLogado_Filtros_E_Crud()
        {
            var (u, nome) = NovoUsuario(NovoPerfil());
            // The writes use the new user's own client, so the log rows carry this user's id,
            // which the queries below filter on.
            HttpClient cliente = _api.Logar(nome, Senha);
            HttpResponseMessage r = cliente.PostAsJsonAsync("/api/UsuarioPerfil", new { descricao = "p" + U() }).Result;
            Assert.Equal(HttpStatusCode.Created, r.StatusCode);
            int id = I(JsonNode.Parse(r.Content.ReadAsStringAsync().Result), "idPerfil");
            Assert.Equal(HttpStatusCode.OK, cliente.PutAsJsonAsync($"/api/UsuarioPerfil/{id}", new { descricao = "p" + U() }).Result.StatusCode);
            Assert.Equal(HttpStatusCode.NoContent, cliente.DeleteAsync($"/api/UsuarioPerfil/{id}").Result.StatusCode);

            JsonArray logs = Lista($"/api/Log/todos?IdUsuario={u}&Tabela=UsuarioPerfil");
            // Each write leaves one row for UsuarioPerfil, listed in the order INSERT, UPDATE,
            // DELETE.
            Assert.Equal(new[] { "INSERT", "UPDATE", "DELETE" }, logs.Select(x => S(x, "acao")));
            // Every registro holds a JSON snapshot containing "IdPerfil":id followed by a comma.
            // The comma keeps id 12 from matching a snapshot of 123.
            Assert.All(logs, x => Assert.Contains($"\"IdPerfil\":{id},", S(x, "registro")));
            Assert.Equal("DELETE", S(Assert.Single(Pagina($"/api/Log?IdUsuario={u}&Acao=DELETE")), "acao"));
            // A window of five minutes either side counts all three rows, and a DataMaximo of
            // yesterday counts none.
            Assert.Equal(3, I(_api.Get($"/api/Log?IdUsuario={u}&DataMinimo={DateTime.Now.AddMinutes(-5):s}&DataMaximo={DateTime.Now.AddMinutes(5):s}"), "totalLinhas"));
            Assert.Equal(0, I(_api.Get($"/api/Log?IdUsuario={u}&DataMaximo={DateTime.Now.AddDays(-1):s}"), "totalLinhas"));

            string t = "T" + U();
            // Log rows can also be created and edited directly through the API.
            int idLog = I(_api.Post("/api/Log", new { idUsuario = u, tabela = t, acao = "A", registro = "{}" }), "idLog");
            Assert.Equal("B", S(_api.Put($"/api/Log/{idLog}", new { idUsuario = u, tabela = t, acao = "B", registro = "{}" }), "acao"));
            Assert.Equal(t, S(_api.Get($"/api/Log/{idLog}"), "tabela"));
        }

        /// <summary>
        /// Sobe um programa novo (o temporizador roda ~3 s depois) e espera a notificação do usuário.
        /// </summary>
        private JsonArray EsperarNotificacao(int idUsuario, int idTipo, string texto)
        {
            // CreateClient starts the separate host, and with it that host's timer. The polling
            // below still queries the shared host, which must see the timer's rows.
            using var fabrica = new WebApplicationFactory<Program>();
            fabrica.CreateClient();
            // Polls up to 40 times at 500 ms, about 20 seconds, and returns the whole list as soon
            // as any description contains the text.
            for (int i = 0; i < 40; i++)
            {
                JsonArray lista = Lista($"/api/Notificacao/todos?IdUsuario={idUsuario}&IdTipoNotificacao={idTipo}");
                if (lista.Any(x => S(x, "descricao").Contains(texto))) return lista;
                Thread.Sleep(500);
            }
            throw new Xunit.Sdk.XunitException($"Sem notificação {idTipo} com '{texto}' para {idUsuario}");
        }

        [Fact]
        public void Temporizador_NotificaFeriasQueComecam()
        {
            string nome = "F" + U();
            int f = _api.NovoFuncionario(nome);
            // The vacation starts tomorrow and ends twelve days from today.
            _api.Post("/api/FuncionarioFerias", new { idFuncionario = f, dataInicio = DateTime.Today.AddDays(1), dataFim = DateTime.Today.AddDays(12) });
            int perfil = NovoPerfil();
            int u = NovoUsuario(perfil).Id;
            // Subscribing the profile to type 1 is what lets this profile's user receive the
            // vacation notification.
            _api.Post("/api/UsuarioPerfilNotificacao", new { idPerfil = perfil, idTipoNotificacao = 1 });

            JsonNode n = EsperarNotificacao(u, 1, nome).First(x => S(x, "descricao").Contains(nome))!;
            // The notification is dated today and starts unseen.
            Assert.Equal(DateTime.Today, n["data"]!.GetValue<DateTime>().Date);
            Assert.False(n["isVisualizado"]!.GetValue<bool>());
        }

        [Fact]
        public void Temporizador_UmaVezPorDia_TipoInativo_E_JanelaDeDiasUteis()
        {
            // periodoNotificacao of type 3 sets how many weekdays ahead the window reaches.
            int periodo = I(_api.Get("/api/NotificacaoTipo/3"), "periodoNotificacao");
            DateTime ultimo = DateTime.Today;
            // Steps forward from today and counts only weekdays until periodo of them have passed.
            // For example, with periodo 2 on a Friday, Saturday and Sunday are skipped and ultimo
            // ends on Tuesday.
            for (int n = 0; n < periodo;)
            {
                ultimo = ultimo.AddDays(1);
                if (ultimo.DayOfWeek != DayOfWeek.Saturday && ultimo.DayOfWeek != DayOfWeek.Sunday) n++;
            }
            string dentro = "D" + U(), fora = "F" + U(), exp = "E" + U();
            // Criados nesta ordem, o de fora e o usuário já notificado vêm antes na rodada.
            _api.Post("/api/FuncionarioAfastamento", new { idFuncionario = _api.NovoFuncionario(fora), dataInicio = DateTime.Today, dataFim = ultimo.AddDays(1).AddHours(12), motivo = "t" });
            // This leave ends at noon on the last day of the window, so it falls inside. The fora
            // leave ends one day later and stays out.
            _api.Post("/api/FuncionarioAfastamento", new { idFuncionario = _api.NovoFuncionario(dentro), dataInicio = DateTime.Today, dataFim = ultimo.AddHours(12), motivo = "t" });
            // Its first deadline, two days ahead, is a candidate for type 4, which the assertions
            // below expect to stay silent while that type is inactive.
            _api.Post("/api/FuncionarioExperiencia", new { idFuncionario = _api.NovoFuncionario(exp), dataInicio = DateTime.Today.AddDays(-30), dataLimite01 = DateTime.Today.AddDays(2).AddHours(12), dataLimite02 = DateTime.Today.AddDays(60), isEfetivado = false });

            int perfil = NovoPerfil();
            int jaNotificado = NovoUsuario(perfil).Id, u = NovoUsuario(perfil).Id;
            // A type 3 notification already dated today for jaNotificado must stop the timer from
            // adding a second one on the same day.
            _api.Post("/api/Notificacao", new { idUsuario = jaNotificado, idTipoNotificacao = 3, descricao = "hoje", data = DateTime.Now });

            // Type 4 is switched off directly through the database context, and finally switches
            // it back on so other tests see it active.
            _api.Banco(ctx => { ctx.Set<Dominio.Entidades.NotificacaoTipo>().Find(4)!.Ativo = false; ctx.SaveChanges(); });
            try
            {
                // The subscriptions are added only after type 4 is inactive, so a timer running
                // meanwhile can't send type 4.
                _api.Post("/api/UsuarioPerfilNotificacao", new { idPerfil = perfil, idTipoNotificacao = 3 });
                _api.Post("/api/UsuarioPerfilNotificacao", new { idPerfil = perfil, idTipoNotificacao = 4 });

                JsonArray lista = EsperarNotificacao(u, 3, dentro);
                Assert.DoesNotContain(lista, x => S(x, "descricao").Contains(fora));
                // The inactive type produces nothing for u, even though the profile subscribes to
                // it.
                Assert.Empty(Lista($"/api/Notificacao/todos?IdUsuario={u}&IdTipoNotificacao=4"));
                // The user notified earlier keeps only the "hoje" row, so the timer skipped it.
                Assert.Equal("hoje", S(Assert.Single(Lista($"/api/Notificacao/todos?IdUsuario={jaNotificado}&IdTipoNotificacao=3")), "descricao"));
            }
            finally
            {
                _api.Banco(ctx => { ctx.Set<Dominio.Entidades.NotificacaoTipo>().Find(4)!.Ativo = true; ctx.SaveChanges(); });
            }
        }
    }
}
