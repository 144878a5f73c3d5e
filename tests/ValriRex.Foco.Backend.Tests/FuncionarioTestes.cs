/*
 * Checks the Funcionario endpoints and the FuncionarioAfastamento, FuncionarioDependente,
 * FuncionarioExperiencia, FuncionarioFerias and FuncionarioPosicao records of an employee over
 * HTTP through the shared Api object. It also checks the audit trail by reading the Log table
 * straight from the database context. Each test makes a fresh employee with a unique name and
 * marks the highest IdLog with UltimoLog. It then sends its requests and ends with VerificarLog,
 * which demands the exact sequence of actions logged for one table since that mark. The expected
 * lists hold only the successful writes, so a request that fails must leave no Log entry.
 */
using System.Net;
using System.Text.Json.Nodes;
using ValriRex.Foco.Backend.Dominio.Entidades;
using Xunit;

namespace ValriRex.Foco.Backend.Tests
{
    /// <summary>
    /// The "api" xUnit collection runs its tests one at a time, so other tests of that collection
    /// can't add Log rows between UltimoLog and VerificarLog.
    /// </summary>
    [Collection("api")]
    public class FuncionarioTestes
    {
        private readonly Api _api;

        public FuncionarioTestes(Api api) => _api = api;

        /// <summary>
        /// "F" plus 32 hex digits from a new Guid gives a unique name, so the NomeCompleto filter
        /// matches only employees made by this test. Suffixes such as A and B then set a known name
        /// order.
        /// </summary>
        private static string Nome() => "F" + Guid.NewGuid().ToString("N");

        /// <summary>
        /// Returns the highest IdLog at the time of the call, used as the mark before a test's
        /// writes. Banco runs the lambda on the database context, so the result is captured into
        /// the local. The cast to int? makes Max return null on an empty table instead of throwing,
        /// and that null becomes 0.
        /// </summary>
        private int UltimoLog()
        {
            int id = 0;
            _api.Banco(c => id = c.Set<Log>().Max(l => (int?)l.IdLog) ?? 0);
            return id;
        }

        /// <summary>
        /// Os Logs gravados desde idLog na tabela, na ordem, todos com o usuário logado (admin, 1).
        /// </summary>
        private void VerificarLog(int idLog, string tabela, params string[] acoes)
        {
            List<Log> logs = new();
            // Keeps only rows after the mark and for this table, ordered by IdLog, which is the
            // order they were written. Assert.Equal then needs the same count and order as acoes,
            // so one extra or missing entry fails the test.
            _api.Banco(c => logs = c.Set<Log>().Where(l => l.IdLog > idLog && l.Tabela == tabela).OrderBy(l => l.IdLog).ToList());
            Assert.Equal(acoes, logs.Select(l => l.Acao));
            Assert.All(logs, l => Assert.Equal(1, l.IdUsuario));
        }

        /// <summary>
        /// Reads an int field of every array element, in order. The explicit cast throws on a
        /// missing or non-numeric field.
        /// </summary>
        private static List<int> Ids(JsonNode lista, string campo) => lista.AsArray().Select(x => (int)x![campo]!).ToList();

        private HttpStatusCode Status(HttpMethod metodo, string url, object? corpo = null) => _api.Enviar(metodo, url, corpo).Status;

        /// <summary>
        /// Both employees are made after the mark, so the log expects INSERT, INSERT. Three UPDATEs
        /// follow, for the edit, the inactivation and the reactivation. The POST with only a cpf
        /// and the PUT to id 0 fail and add nothing.
        /// </summary>
        [Fact]
        public void Funcionario_ListaComFiltroEOrdenacao_Detalhes_Altera_EInativa()
        {
            int log = UltimoLog();
            string nome = Nome();
            int id1 = _api.NovoFuncionario(nome + "A"), id2 = _api.NovoFuncionario(nome + "B");
            Assert.Equal(HttpStatusCode.BadRequest, Status(HttpMethod.Post, "/api/Funcionario", new { cpf = "1" }));

            // Descending by NomeCompleto, nome + "B" comes before nome + "A", so page 1 of size 1
            // holds id2 while totalLinhas still counts both.
            JsonNode pagina = _api.Get($"/api/Funcionario?NomeCompleto={nome}&OrdenarPor=NomeCompleto&IsDecrescente=true&NumeroPagina=1&TamanhoPagina=1");
            Assert.Equal(2, (int)pagina["totalLinhas"]!);
            Assert.Equal(new[] { id2 }, Ids(pagina["listaOutputDto"]!, "idFuncionario"));
            Assert.Equal(new[] { id1, id2 }, Ids(_api.Get($"/api/Funcionario/todos?NomeCompleto={nome}&Ativo=true"), "idFuncionario"));

            // The edit body has no ativo, yet the employee stays active; activation only changes
            // through the /ativo route.
            JsonNode alterado = _api.Put($"/api/Funcionario/{id1}", new { nomeCompleto = nome + "C", cpf = "999", dataAdmissao = "2024-03-04", idSexo = 1 });
            Assert.Equal(nome + "C", (string?)alterado["nomeCompleto"]);
            Assert.Equal(1, (int?)alterado["idSexo"]);
            Assert.True((bool)alterado["ativo"]!);

            // Inactivating stores the motive and the date, and afterwards the Ativo=true list
            // keeps only id2.
            JsonNode inativo = _api.Put($"/api/Funcionario/ativo/{id1}", new { ativo = false, idMotivoInativacao = 2, dataInativacao = "2025-05-06" });
            Assert.False((bool)inativo["ativo"]!);
            Assert.Equal(2, (int?)inativo["idMotivoInativacao"]);
            Assert.Equal(new DateTime(2025, 5, 6), (DateTime)_api.Get($"/api/Funcionario/{id1}")["dataInativacao"]!);
            Assert.Equal(new[] { id2 }, Ids(_api.Get($"/api/Funcionario/todos?NomeCompleto={nome}&Ativo=true"), "idFuncionario"));

            // Reactivating with only ativo=true clears idMotivoInativacao and dataInativacao. The
            // cpf from the earlier edit stays, so this route touches only the activation fields.
            JsonNode ativo = _api.Put($"/api/Funcionario/ativo/{id1}", new { ativo = true });
            Assert.True((bool)ativo["ativo"]!);
            Assert.Null(ativo["idMotivoInativacao"]);
            Assert.Null(ativo["dataInativacao"]);
            Assert.Equal("999", (string?)ativo["cpf"]);

            // Id 0 gives 204 on GET but 500 on PUT.
            Assert.Equal(HttpStatusCode.NoContent, Status(HttpMethod.Get, "/api/Funcionario/0"));
            Assert.Equal(HttpStatusCode.InternalServerError, Status(HttpMethod.Put, "/api/Funcionario/0", new { nomeCompleto = "x", cpf = "1", dataAdmissao = "2024-01-01" }));
            VerificarLog(log, "Funcionario", "INSERT", "INSERT", "UPDATE", "UPDATE", "UPDATE");
        }

        /// <summary>
        /// Absence id1 runs from 2030-01-01 to 01-10 and id2 from 2030-02-01 to 02-10. A DataFim
        /// window of 01-10 to 01-31 returns only id1, whose end equals the lower bound, so the
        /// bound is inclusive. DataFimMinimo 02-01 alone returns only id2, and descending order by
        /// DataInicio gives id2 then id1.
        /// </summary>
        [Fact]
        public void Afastamento_CrudEJanelaDeDataFim()
        {
            string nome = Nome();
            // The mark is taken after NovoFuncionario. Its insert is logged under Funcionario
            // anyway, which VerificarLog does not read here.
            int idFunc = _api.NovoFuncionario(nome), log = UltimoLog();
            int id1 = (int)_api.Post("/api/FuncionarioAfastamento", new { idFuncionario = idFunc, dataInicio = "2030-01-01", dataFim = "2030-01-10", motivo = "Licença" })["idAfastamento"]!;
            int id2 = (int)_api.Post("/api/FuncionarioAfastamento", new { idFuncionario = idFunc, dataInicio = "2030-02-01", dataFim = "2030-02-10", motivo = "Atestado" })["idAfastamento"]!;

            // The read also carries the owning employee's name as nomeCompletoFuncionario.
            JsonNode lido = _api.Get($"/api/FuncionarioAfastamento/{id1}");
            Assert.Equal(nome, (string?)lido["nomeCompletoFuncionario"]);
            Assert.Equal("Licença", (string?)lido["motivo"]);

            JsonNode pagina = _api.Get($"/api/FuncionarioAfastamento?IdFuncionario={idFunc}&DataFimMinimo=2030-01-10&DataFimMaximo=2030-01-31");
            Assert.Equal(1, (int)pagina["totalLinhas"]!);
            Assert.Equal(nome, (string?)pagina["listaOutputDto"]![0]!["nomeCompletoFuncionario"]);
            Assert.Equal(new[] { id1 }, Ids(pagina["listaOutputDto"]!, "idAfastamento"));
            Assert.Equal(new[] { id2 }, Ids(_api.Get($"/api/FuncionarioAfastamento/todos?IdFuncionario={idFunc}&DataFimMinimo=2030-02-01"), "idAfastamento"));
            Assert.Equal(new[] { id2, id1 }, Ids(_api.Get($"/api/FuncionarioAfastamento/todos?IdFuncionario={idFunc}&OrdenarPor=DataInicio&IsDecrescente=true"), "idAfastamento"));

            JsonNode alterado = _api.Put($"/api/FuncionarioAfastamento/{id1}", new { idFuncionario = idFunc, dataInicio = "2030-01-01", dataFim = "2030-03-01", motivo = "Prorrogado" });
            Assert.Equal("Prorrogado", (string?)alterado["motivo"]);
            Assert.Equal(new DateTime(2030, 3, 1), (DateTime)alterado["dataFim"]!);

            // After the DELETE, a GET gives 204 and a second DELETE gives 500. That failed DELETE
            // adds no entry, so the log ends with a single DELETE.
            Assert.Equal(HttpStatusCode.NoContent, Status(HttpMethod.Delete, $"/api/FuncionarioAfastamento/{id2}"));
            Assert.Equal(HttpStatusCode.NoContent, Status(HttpMethod.Get, $"/api/FuncionarioAfastamento/{id2}"));
            Assert.Equal(HttpStatusCode.InternalServerError, Status(HttpMethod.Delete, $"/api/FuncionarioAfastamento/{id2}"));
            VerificarLog(log, "FuncionarioAfastamento", "INSERT", "INSERT", "UPDATE", "DELETE");
        }

        [Fact]
        public void Dependente_CrudEListas()
        {
            int idFunc = _api.NovoFuncionario(Nome()), log = UltimoLog();
            int id1 = (int)_api.Post("/api/FuncionarioDependente", new { idFuncionario = idFunc, idDependenteTipo = 1, nome = "Zeca", dataNascimento = "2015-04-03" })["idDependente"]!;
            int id2 = (int)_api.Post("/api/FuncionarioDependente", new { idFuncionario = idFunc, idDependenteTipo = 2, nome = "Ana" })["idDependente"]!;

            JsonNode pagina = _api.Get($"/api/FuncionarioDependente?IdFuncionario={idFunc}&OrdenarPor=Nome");
            Assert.Equal(new[] { id2, id1 }, Ids(pagina["listaOutputDto"]!, "idDependente"));
            Assert.Equal(new[] { id1, id2 }, Ids(_api.Get($"/api/FuncionarioDependente/todos?IdFuncionario={idFunc}"), "idDependente"));

            // The PUT changes both the name and the type (2 to 1), and the GET after it confirms
            // both were stored.
            _api.Put($"/api/FuncionarioDependente/{id2}", new { idFuncionario = idFunc, idDependenteTipo = 1, nome = "Ana Maria" });
            JsonNode lido = _api.Get($"/api/FuncionarioDependente/{id2}");
            Assert.Equal("Ana Maria", (string?)lido["nome"]);
            Assert.Equal(1, (int)lido["idDependenteTipo"]!);
            // A body with only nome, lacking idFuncionario and idDependenteTipo, gives 400.
            Assert.Equal(HttpStatusCode.BadRequest, Status(HttpMethod.Post, "/api/FuncionarioDependente", new { nome = "x" }));
            VerificarLog(log, "FuncionarioDependente", "INSERT", "INSERT", "UPDATE");
        }

        /// <summary>
        /// Record id1 starts 2031-01-01 with limits 02-01 and 03-01 and omits isEfetivado. Record
        /// id2 starts 01-05 with limits 02-15 and 04-15 and is efetivado. A DataLimite01 window of
        /// 02-10 to 02-20 catches only id2's 02-15. A DataLimite02 window of 03-01 to 03-01 catches
        /// id1, so both bounds are inclusive. IsEfetivado=false returns only id1, so an omitted
        /// isEfetivado counts as false.
        /// </summary>
        [Fact]
        public void Experiencia_CrudEFiltrosDoTemporizador()
        {
            string nome = Nome();
            int idFunc = _api.NovoFuncionario(nome), log = UltimoLog();
            int id1 = (int)_api.Post("/api/FuncionarioExperiencia", new { idFuncionario = idFunc, dataInicio = "2031-01-01", dataLimite01 = "2031-02-01", dataLimite02 = "2031-03-01" })["idExperiencia"]!;
            int id2 = (int)_api.Post("/api/FuncionarioExperiencia", new { idFuncionario = idFunc, dataInicio = "2031-01-05", dataLimite01 = "2031-02-15", dataLimite02 = "2031-04-15", isEfetivado = true })["idExperiencia"]!;
            string url = $"/api/FuncionarioExperiencia/todos?IdFuncionario={idFunc}";

            Assert.Equal(nome, (string?)_api.Get($"/api/FuncionarioExperiencia/{id1}")["nomeCompletoFuncionario"]);
            Assert.Equal(new[] { id2, id1 }, Ids(_api.Get(url + "&IsDecrescente=true"), "idExperiencia"));
            JsonNode pagina = _api.Get($"/api/FuncionarioExperiencia?IdFuncionario={idFunc}&DataLimite01Minimo=2031-02-10&DataLimite01Maximo=2031-02-20");
            Assert.Equal(new[] { id2 }, Ids(pagina["listaOutputDto"]!, "idExperiencia"));
            Assert.Equal(nome, (string?)pagina["listaOutputDto"]![0]!["nomeCompletoFuncionario"]);
            Assert.Equal(new[] { id1 }, Ids(_api.Get(url + "&DataLimite02Minimo=2031-03-01&DataLimite02Maximo=2031-03-01"), "idExperiencia"));
            Assert.Equal(new[] { id1 }, Ids(_api.Get(url + "&IsEfetivado=false"), "idExperiencia"));
            // AtivoFuncionario filters by the owning employee's state, not the record's. Both
            // records show while the employee is active; after the inactivation below, none match
            // true and both match false.
            Assert.Equal(2, _api.Get(url + "&AtivoFuncionario=true").AsArray().Count);

            // This inactivation is logged under Funcionario, so it is not among this test's
            // FuncionarioExperiencia entries.
            _api.Put($"/api/Funcionario/ativo/{idFunc}", new { ativo = false, idMotivoInativacao = 1, dataInativacao = "2031-01-20" });
            Assert.Empty(_api.Get(url + "&AtivoFuncionario=true").AsArray());
            Assert.Equal(2, _api.Get(url + "&AtivoFuncionario=false").AsArray().Count);

            JsonNode alterado = _api.Put($"/api/FuncionarioExperiencia/{id1}", new { idFuncionario = idFunc, dataInicio = "2031-01-01", dataLimite01 = "2031-02-02", dataLimite02 = "2031-03-03" });
            Assert.Equal(new DateTime(2031, 3, 3), (DateTime)alterado["dataLimite02"]!);
            // The /efetivo route sets isEfetivado while dataLimite01 keeps 2031-02-02 from the PUT
            // just before, and no record is left with IsEfetivado=false.
            JsonNode efetivado = _api.Put($"/api/FuncionarioExperiencia/efetivo/{id1}", new { isEfetivado = true });
            Assert.True((bool)efetivado["isEfetivado"]!);
            Assert.Equal(new DateTime(2031, 2, 2), (DateTime)efetivado["dataLimite01"]!);
            Assert.Empty(_api.Get(url + "&IsEfetivado=false").AsArray());

            Assert.Equal(HttpStatusCode.NoContent, Status(HttpMethod.Delete, $"/api/FuncionarioExperiencia/{id2}"));
            Assert.Equal(new[] { id1 }, Ids(_api.Get(url), "idExperiencia"));
            // Two INSERTs, then an UPDATE for the edit and another for /efetivo, then a DELETE for
            // id2.
            VerificarLog(log, "FuncionarioExperiencia", "INSERT", "INSERT", "UPDATE", "UPDATE", "DELETE");
        }

        /// <summary>
        /// Holiday id1 starts 2032-01-10 and id2 starts 2032-07-01. A DataInicio window of 01-10 to
        /// 02-01 returns id1, whose start equals the lower bound.
        /// </summary>
        [Fact]
        public void Ferias_CrudJanelaDeInicio_EIdDaRotaPrevalece()
        {
            string nome = Nome();
            int idFunc = _api.NovoFuncionario(nome), log = UltimoLog();
            int id1 = (int)_api.Post("/api/FuncionarioFerias", new { idFuncionario = idFunc, dataInicio = "2032-01-10", dataFim = "2032-01-30" })["idFerias"]!;
            int id2 = (int)_api.Post("/api/FuncionarioFerias", new { idFuncionario = idFunc, dataInicio = "2032-07-01", dataFim = "2032-07-20" })["idFerias"]!;

            Assert.Equal(nome, (string?)_api.Get($"/api/FuncionarioFerias/{id1}")["nomeCompletoFuncionario"]);
            JsonNode pagina = _api.Get($"/api/FuncionarioFerias?IdFuncionario={idFunc}&DataInicioMinimo=2032-01-10&DataInicioMaximo=2032-02-01");
            Assert.Equal(new[] { id1 }, Ids(pagina["listaOutputDto"]!, "idFerias"));
            Assert.Equal(nome, (string?)pagina["listaOutputDto"]![0]!["nomeCompletoFuncionario"]);
            Assert.Equal(new[] { id2, id1 }, Ids(_api.Get($"/api/FuncionarioFerias/todos?IdFuncionario={idFunc}&OrdenarPor=DataInicio&IsDecrescente=true"), "idFerias"));

            // O DTO aponta para id2, a rota para id1: só id1 muda.
            JsonNode alterado = _api.Put($"/api/FuncionarioFerias/{id1}", new { idFerias = id2, idFuncionario = idFunc, dataInicio = "2032-03-01", dataFim = "2032-03-15" });
            Assert.Equal(id1, (int)alterado["idFerias"]!);
            Assert.Equal(new DateTime(2032, 3, 1), (DateTime)_api.Get($"/api/FuncionarioFerias/{id1}")["dataInicio"]!);
            Assert.Equal(new DateTime(2032, 7, 1), (DateTime)_api.Get($"/api/FuncionarioFerias/{id2}")["dataInicio"]!);

            // Deleting id2 leaves only id1 in the employee's list. The log holds one UPDATE, for
            // the PUT on id1.
            Assert.Equal(HttpStatusCode.NoContent, Status(HttpMethod.Delete, $"/api/FuncionarioFerias/{id2}"));
            Assert.Equal(new[] { id1 }, Ids(_api.Get($"/api/FuncionarioFerias/todos?IdFuncionario={idFunc}"), "idFerias"));
            VerificarLog(log, "FuncionarioFerias", "INSERT", "INSERT", "UPDATE", "DELETE");
        }

        /// <summary>
        /// Posts a position for the employee: rota "" creates the active position and "/agendar" a
        /// scheduled one. The cargo argument goes to idEmpresaCargo, and idEmpresaDepartamento is
        /// always 7.
        /// </summary>
        private JsonNode Posicao(string rota, int idFunc, int cargo, string inicio) =>
            _api.Post("/api/FuncionarioPosicao" + rota, new { idFuncionario = idFunc, idEmpresaCargo = cargo, idEmpresaDepartamento = 7, dataInicio = inicio });

        /// <summary>
        /// Uses Enviar rather than Get because a missing position answers 204; its Json then comes
        /// back null, which the tests check with Assert.Null.
        /// </summary>
        private JsonNode? LerPosicao(int id) => _api.Enviar(HttpMethod.Get, $"/api/FuncionarioPosicao/{id}").Json;

        /// <summary>
        /// Scheduling gives 500 while the employee has no active position. Listing without
        /// idFuncionario gives 400, with the first error naming that field. The mark comes after
        /// these failures and before the two inserts.
        /// </summary>
        [Fact]
        public void Posicao_ListaPorFuncionario_EAgendarSemAtivaERecusado()
        {
            int idFunc = _api.NovoFuncionario(Nome());
            var (status, erros) = _api.Enviar(HttpMethod.Post, "/api/FuncionarioPosicao/agendar", new { idFuncionario = idFunc, idEmpresaCargo = 1, idEmpresaDepartamento = 1, dataInicio = "2033-01-01" });
            Assert.Equal(HttpStatusCode.InternalServerError, status);
            Assert.NotEmpty(erros!.AsArray());
            (status, erros) = _api.Enviar(HttpMethod.Get, "/api/FuncionarioPosicao");
            Assert.Equal(HttpStatusCode.BadRequest, status);
            Assert.Equal("idFuncionario", (string?)erros![0]!["campo"]);

            int log = UltimoLog();
            JsonNode ativa = Posicao("", idFunc, 3, "2033-01-01");
            Assert.True((bool)ativa["ativo"]!);
            Assert.Null(ativa["idPosicaoPai"]);
            int idAtiva = (int)ativa["idPosicao"]!;
            int idAgenda = (int)Posicao("/agendar", idFunc, 4, "2033-06-01")["idPosicao"]!;

            // The employee's list returns the active position, then the scheduled one.
            // IdEmpresaCargo=4 keeps only the scheduled one, and Ativo=true keeps only the active
            // one, since a scheduled position is inactive.
            Assert.Equal(new[] { idAtiva, idAgenda }, Ids(_api.Get($"/api/FuncionarioPosicao?idFuncionario={idFunc}"), "idPosicao"));
            Assert.Equal(new[] { idAgenda }, Ids(_api.Get($"/api/FuncionarioPosicao?idFuncionario={idFunc}&IdEmpresaCargo=4"), "idPosicao"));
            Assert.Equal(new[] { idAtiva }, Ids(_api.Get($"/api/FuncionarioPosicao?idFuncionario={idFunc}&Ativo=true"), "idPosicao"));
            Assert.Equal(HttpStatusCode.NoContent, Status(HttpMethod.Get, "/api/FuncionarioPosicao/0"));
            // The UPDATE after the two INSERTs matches scheduling changing the active position's
            // dataFim, which the next test checks.
            VerificarLog(log, "FuncionarioPosicao", "INSERT", "INSERT", "UPDATE");
        }

        /// <summary>
        /// The active position starts 2034-01-01; ag1 is scheduled for 09-01 and ag2 for 05-01,
        /// posted in that order. Each schedule gets the active position as idPosicaoPai and stays
        /// inactive. The active dataFim is the earliest scheduled start, 05-01 from ag2, even
        /// though ag1 was posted first.
        /// </summary>
        [Fact]
        public void Posicao_AgendamentosMovemDataFim_PutAgendarSoPosicaoEData_PutAtivaEncerra()
        {
            int idFunc = _api.NovoFuncionario(Nome());
            int idAtiva = (int)Posicao("", idFunc, 3, "2034-01-01")["idPosicao"]!;
            JsonNode ag1 = Posicao("/agendar", idFunc, 4, "2034-09-01");
            int idAg1 = (int)ag1["idPosicao"]!, idAg2 = (int)Posicao("/agendar", idFunc, 5, "2034-05-01")["idPosicao"]!;
            Assert.Equal(idAtiva, (int?)ag1["idPosicaoPai"]);
            Assert.False((bool)ag1["ativo"]!);
            Assert.Equal(new DateTime(2034, 5, 1), (DateTime)LerPosicao(idAtiva)!["dataFim"]!);

            // PUT agendar: só cargo, departamento e data mudam; pai, ativo e funcionário ficam.
            JsonNode editado = _api.Put($"/api/FuncionarioPosicao/agendar/{idAg2}", new { idPosicao = idAg1, idEmpresaCargo = 8, idEmpresaDepartamento = 9, dataInicio = "2034-10-01" });
            Assert.Equal(idAg2, (int)editado["idPosicao"]!);
            Assert.Equal(8, (int)editado["idEmpresaCargo"]!);
            Assert.Equal(9, (int)editado["idEmpresaDepartamento"]!);
            Assert.Equal(idAtiva, (int?)editado["idPosicaoPai"]);
            Assert.Equal(idFunc, (int)editado["idFuncionario"]!);
            Assert.False((bool)editado["ativo"]!);
            Assert.Equal(4, (int)LerPosicao(idAg1)!["idEmpresaCargo"]!);
            // Moving ag2 to 10-01 leaves ag1's 09-01 as the earliest schedule, so the active
            // dataFim moves to 09-01.
            Assert.Equal(new DateTime(2034, 9, 1), (DateTime)LerPosicao(idAtiva)!["dataFim"]!);
            // Each route takes only its own kind of position: PUT /agendar on the active one and a
            // plain PUT on a scheduled one both give 500.
            Assert.Equal(HttpStatusCode.InternalServerError, Status(HttpMethod.Put, $"/api/FuncionarioPosicao/agendar/{idAtiva}", new { idEmpresaCargo = 1, idEmpresaDepartamento = 1, dataInicio = "2034-02-01" }));
            Assert.Equal(HttpStatusCode.InternalServerError, Status(HttpMethod.Put, $"/api/FuncionarioPosicao/{idAg1}", new { idEmpresaCargo = 1, idEmpresaDepartamento = 1, dataInicio = "2034-02-01" }));

            // PUT na ativa: encerra, apaga os agendamentos e devolve a nova ativa.
            JsonNode nova = _api.Put($"/api/FuncionarioPosicao/{idAtiva}", new { idEmpresaCargo = 6, idEmpresaDepartamento = 2, dataInicio = "2034-03-01" });
            // The new active position has a new id and no dataFim. The old one becomes inactive
            // with dataFim equal to the new start, 2034-03-01, and both schedules are gone, so
            // Ativo=true returns only the new one.
            Assert.NotEqual(idAtiva, (int)nova["idPosicao"]!);
            Assert.True((bool)nova["ativo"]!);
            Assert.Equal(idFunc, (int)nova["idFuncionario"]!);
            Assert.Equal(6, (int)nova["idEmpresaCargo"]!);
            Assert.Null(nova["dataFim"]);
            JsonNode antiga = LerPosicao(idAtiva)!;
            Assert.False((bool)antiga["ativo"]!);
            Assert.Equal(new DateTime(2034, 3, 1), (DateTime)antiga["dataFim"]!);
            Assert.Null(LerPosicao(idAg1));
            Assert.Null(LerPosicao(idAg2));
            Assert.Equal(new[] { (int)nova["idPosicao"]! }, Ids(_api.Get($"/api/FuncionarioPosicao?idFuncionario={idFunc}&Ativo=true"), "idPosicao"));
        }

        /// <summary>
        /// The active position starts 2035-01-01 with schedules on 04-01 and 08-01, so its dataFim
        /// starts at 04-01. Deleting ag1 moves it to 08-01, the next remaining start, and deleting
        /// ag2 leaves no schedule, so dataFim goes back to null. After a new schedule, deleting the
        /// active position removes that schedule too, and a second DELETE gives 500.
        /// </summary>
        [Fact]
        public void Posicao_DeleteDeAgendamentoAjustaDataFim_EDeleteDaAtivaApagaOsFilhos()
        {
            int idFunc = _api.NovoFuncionario(Nome());
            int idAtiva = (int)Posicao("", idFunc, 3, "2035-01-01")["idPosicao"]!;
            int idAg1 = (int)Posicao("/agendar", idFunc, 4, "2035-04-01")["idPosicao"]!, idAg2 = (int)Posicao("/agendar", idFunc, 5, "2035-08-01")["idPosicao"]!;
            int log = UltimoLog();

            Assert.Equal(HttpStatusCode.NoContent, Status(HttpMethod.Delete, $"/api/FuncionarioPosicao/{idAg1}"));
            Assert.Equal(new DateTime(2035, 8, 1), (DateTime)LerPosicao(idAtiva)!["dataFim"]!);
            Assert.Equal(HttpStatusCode.NoContent, Status(HttpMethod.Delete, $"/api/FuncionarioPosicao/{idAg2}"));
            Assert.Null(LerPosicao(idAtiva)!["dataFim"]);

            idAg1 = (int)Posicao("/agendar", idFunc, 4, "2035-04-01")["idPosicao"]!;
            Assert.Equal(HttpStatusCode.NoContent, Status(HttpMethod.Delete, $"/api/FuncionarioPosicao/{idAtiva}"));
            Assert.Null(LerPosicao(idAtiva));
            Assert.Null(LerPosicao(idAg1));
            Assert.Empty(_api.Get($"/api/FuncionarioPosicao?idFuncionario={idFunc}").AsArray());
            Assert.Equal(HttpStatusCode.InternalServerError, Status(HttpMethod.Delete, $"/api/FuncionarioPosicao/{idAtiva}"));
            // From the mark, the log reads: DELETE ag1, then UPDATE of dataFim to 08-01; DELETE
            // ag2, then UPDATE to null. Next come the INSERT of the new schedule and an UPDATE of
            // dataFim to 04-01, and last two DELETEs for the active position and its schedule.
            // Each delete is logged before the dataFim update it causes.
            VerificarLog(log, "FuncionarioPosicao", "DELETE", "UPDATE", "DELETE", "UPDATE", "INSERT", "UPDATE", "DELETE", "DELETE");
        }
    }
}
