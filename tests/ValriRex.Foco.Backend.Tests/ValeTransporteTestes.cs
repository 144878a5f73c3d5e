/*
 * Drives the transport-voucher endpoints: card types, vouchers, top-up batches and their items.
 * The tests cover paged and full listings, filters, ordering, updates, single-field patches and
 * deletes. Each test makes unique descriptions from a GUID and uses dates in far-future years, so
 * its filters only see its own rows. After each kind of write, ConferirLog is called with the
 * table, the action and the key field. The last test expects updates and deletes on an unknown id
 * to answer 500 with an error array.
 */
using System.Net;
using System.Text.Json.Nodes;
using ValriRex.Foco.Backend.Dominio.Entidades;
using Xunit;

namespace ValriRex.Foco.Backend.Tests
{
    [Collection("api")]
    public class ValeTransporteTestes
    {
        private readonly Api _api;

        public ValeTransporteTestes(Api api) => _api = api;

        /// <summary>
        /// The full 32-character GUID is used, so the pesquisa and descricao filters match only
        /// this test's rows.
        /// </summary>
        private static string U() => Guid.NewGuid().ToString("N");

        /// <summary>
        /// Casts each row's key to int and keeps the response order, so assertions also compare the
        /// ordering.
        /// </summary>
        private static int[] Ids(JsonNode lista, string chave) => lista.AsArray().Select(x => (int)x![chave]!).ToArray();

        /// <summary>
        /// Posts the body to /api/{rota} and reads the new id from the named key of the response.
        /// </summary>
        private int Inserir(string rota, object corpo, string chave) => (int)_api.Post("/api/" + rota, corpo)[chave]!;

        private int Recarga(string descricao, DateTime inicio, DateTime fim) =>
            Inserir("RecargaValeTransporte", new { descricao, dataInicio = inicio, dataFim = fim, ativo = true }, "idRecarga");

        private int Item(int idRecarga, decimal valor) => Inserir("RecargaValeTransporteItem",
            new { idRecarga, idValeTransporte = 7, valor, margem = 1m, saldo = 2m, observacao = "obs", isRecarregado = false }, "idRecargaItem");

        private static object Vale(int idFuncionario, string codigo, string descricao) =>
            new { idFuncionario, idTipoCartao = 1, codigo, descricao, valorDiario = 12.5m, ativo = true };

        [Fact]
        public void TipoCartao_ListaComFiltroEOrdem_Todos_Id_Insere_Altera()
        {
            string d = U(), rota = "FuncionarioValeTransporteTipoCartao";
            int a = Inserir(rota, new { descricao = d + "A", ativo = true }, "idTipoCartao");
            int b = Inserir(rota, new { descricao = d + "B", ativo = false }, "idTipoCartao");
            _api.ConferirLog("Funcionariovaletransportetipocartao", "INSERT", "IdTipoCartao", a);
            // An empty descricao is refused with 400, unlike the 500 answers for unknown ids
            // further below.
            Assert.Equal(HttpStatusCode.BadRequest, _api.Enviar(HttpMethod.Post, "/api/" + rota, new { descricao = "", ativo = true }).Status);

            // Sorted by Descricao descending with a page size of 1: totalLinhas still counts both
            // rows, and the one row on page 1 is b because "…B" sorts after "…A".
            JsonNode pagina = _api.Get($"/api/{rota}?descricao={d}&ordenarPor=Descricao&isDecrescente=true&tamanhoPagina=1");
            Assert.Equal(2, (int)pagina["totalLinhas"]!);
            Assert.Equal(new[] { b }, Ids(pagina["listaOutputDto"]!, "idTipoCartao"));
            // The ativo=true filter in the full list leaves only a.
            Assert.Equal(new[] { a }, Ids(_api.Get($"/api/{rota}/todos?descricao={d}&ativo=true"), "idTipoCartao"));

            Assert.Equal(d + "C", (string)_api.Put($"/api/{rota}/{a}", new { descricao = d + "C", ativo = false })["descricao"]!);
            JsonNode lido = _api.Get($"/api/{rota}/{a}");
            Assert.Equal(d + "C", (string)lido["descricao"]!);
            Assert.False((bool)lido["ativo"]!);
            _api.ConferirLog("Funcionariovaletransportetipocartao", "UPDATE", "IdTipoCartao", a);
        }

        [Fact]
        public void ValeTransporte_PesquisaEmDescricaoECodigo_Id_Insere_Altera_Exclui()
        {
            string t = U(), rota = "FuncionarioValeTransporte";
            // A random employee id is used and no employee row is created, yet the inserts
            // succeed; f + 1 gives v4 a different owner.
            int f = Random.Shared.Next(1_000_000, 2_000_000);
            int v1 = Inserir(rota, Vale(f, "C1", "Vale " + t), "idValeTransporte");
            int v2 = Inserir(rota, Vale(f, t, "Outro"), "idValeTransporte");
            int v3 = Inserir(rota, Vale(f, "C3", "Nada"), "idValeTransporte");
            int v4 = Inserir(rota, Vale(f + 1, "C4", t), "idValeTransporte");
            _api.ConferirLog("Funcionariovaletransporte", "INSERT", "IdValeTransporte", v1);

            // pesquisa searches both descricao and codigo: v1 matches by description, v2 by code
            // and v4 by description under another employee, while v3 doesn't match.
            JsonNode pagina = _api.Get($"/api/{rota}?pesquisa={t}");
            Assert.Equal(3, (int)pagina["totalLinhas"]!);
            Assert.Equal(new[] { v1, v2, v4 }, Ids(pagina["listaOutputDto"]!, "idValeTransporte"));
            // idFuncionario narrows the same search to f, which drops v4.
            Assert.Equal(new[] { v1, v2 }, Ids(_api.Get($"/api/{rota}/Todos?pesquisa={t}&idFuncionario={f}"), "idValeTransporte"));

            _api.Put($"/api/{rota}/{v3}", new { idFuncionario = f, idTipoCartao = 2, codigo = "C3", descricao = "Nada " + t, valorDiario = 9.75m, ativo = false });
            JsonNode lido = _api.Get($"/api/{rota}/{v3}");
            Assert.Equal(9.75m, (decimal)lido["valorDiario"]!);
            Assert.Equal(2, (int)lido["idTipoCartao"]!);
            // After the PUT, v3's description contains t, so v3 now joins the search results.
            Assert.Equal(new[] { v1, v2, v3 }, Ids(_api.Get($"/api/{rota}/Todos?pesquisa={t}&idFuncionario={f}"), "idValeTransporte"));
            _api.ConferirLog("Funcionariovaletransporte", "UPDATE", "IdValeTransporte", v3);

            Assert.Equal(HttpStatusCode.NoContent, _api.Enviar(HttpMethod.Delete, $"/api/{rota}/{v3}").Status);
            // A GET on the deleted voucher answers 204 No Content.
            Assert.Equal(HttpStatusCode.NoContent, _api.Enviar(HttpMethod.Get, $"/api/{rota}/{v3}").Status);
            _api.ConferirLog("Funcionariovaletransporte", "DELETE", "IdValeTransporte", v3);
        }

        [Fact]
        public void Recarga_Lista_Todos_Id_Insere_Altera_E_PatchAtivoMudaSoAtivo()
        {
            string d = U();
            int r = Recarga(d, new DateTime(2090, 1, 1), new DateTime(2090, 1, 31));
            _api.ConferirLog("Recargavaletransporte", "INSERT", "IdRecarga", r);
            JsonNode pagina = _api.Get($"/api/RecargaValeTransporte?descricao={d}");
            Assert.Equal(1, (int)pagina["totalLinhas"]!);
            Assert.Equal(new[] { r }, Ids(pagina["listaOutputDto"]!, "idRecarga"));
            Assert.Equal(new[] { r }, Ids(_api.Get($"/api/RecargaValeTransporte/todos?descricao={d}&ativo=true"), "idRecarga"));

            _api.Put($"/api/RecargaValeTransporte/{r}", new { descricao = d + "X", dataInicio = new DateTime(2090, 2, 1), dataFim = new DateTime(2090, 2, 28), ativo = true });
            JsonNode antes = _api.Get($"/api/RecargaValeTransporte/{r}");
            Assert.Equal(new DateTime(2090, 2, 28), (DateTime)antes["dataFim"]!);
            Assert.Equal(d + "X", (string)antes["descricao"]!);
            _api.ConferirLog("Recargavaletransporte", "UPDATE", "IdRecarga", r);

            // The ativo patch must change nothing else. The expected value is the earlier GET with
            // only ativo flipped, compared as whole JSON strings against both the response and a
            // fresh GET.
            var (status, json) = _api.Enviar(HttpMethod.Patch, $"/api/RecargaValeTransporte/ativo/{r}", new { ativo = false });
            Assert.Equal(HttpStatusCode.OK, status);
            antes["ativo"] = false;
            Assert.Equal(antes.ToJsonString(), json!.ToJsonString());
            Assert.Equal(antes.ToJsonString(), _api.Get($"/api/RecargaValeTransporte/{r}").ToJsonString());
        }

        [Fact]
        public void Recarga_Periodos_DentroESobrepostasSim_ForaNao()
        {
            string d = U();
            DateTime D(int mes, int dia) => new(2091, mes, dia);
            int dentro = Recarga(d, D(3, 5), D(3, 10));
            int tocaInicio = Recarga(d, D(2, 20), D(3, 1));
            int sobreFim = Recarga(d, D(3, 28), D(4, 5));
            int cobre = Recarga(d, D(2, 1), D(4, 30));
            Recarga(d, D(1, 1), D(2, 28));
            Recarga(d, D(4, 1), D(4, 20));

            // The query window is March 2091. dentro lies inside it, tocaInicio ends on 1 March,
            // sobreFim starts on 28 March and runs into April, and cobre spans the whole month.
            // The January–February and April batches don't touch March.
            string url = $"/api/RecargaValeTransporte/periodos?descricao={d}&dataInicio=2091-03-01&dataFim=2091-03-31";
            // The four matches come back in the order they were inserted.
            Assert.Equal(new[] { dentro, tocaInicio, sobreFim, cobre }, Ids(_api.Get(url + "&tamanhoPagina=10")["listaOutputDto"]!, "idRecarga"));
            // With 3 rows per page, page 2 holds only the fourth match, cobre, while totalLinhas
            // still reports 4.
            JsonNode pagina = _api.Get(url + "&tamanhoPagina=3&numeroPagina=2");
            Assert.Equal(4, (int)pagina["totalLinhas"]!);
            Assert.Equal(new[] { cobre }, Ids(pagina["listaOutputDto"]!, "idRecarga"));
        }

        [Fact]
        public void Item_ListaPorRecarga_Todos_Id_Insere_Altera()
        {
            int rec = Recarga(U(), new DateTime(2092, 1, 1), new DateTime(2092, 1, 31));
            int i1 = Item(rec, 100m), i2 = Item(rec, 50m);
            _api.ConferirLog("Recargavaletransporteitem", "INSERT", "IdRecargaItem", i1);

            JsonNode pagina = _api.Get($"/api/RecargaValeTransporteItem?idRecarga={rec}&ordenarPor=Valor");
            Assert.Equal(2, (int)pagina["totalLinhas"]!);
            // ordenarPor=Valor puts i2 (50) before i1 (100), while the full list keeps insertion
            // order.
            Assert.Equal(new[] { i2, i1 }, Ids(pagina["listaOutputDto"]!, "idRecargaItem"));
            Assert.Equal(new[] { i1, i2 }, Ids(_api.Get($"/api/RecargaValeTransporteItem/todos?idRecarga={rec}"), "idRecargaItem"));

            // Sending a null observacao clears the stored value.
            _api.Put($"/api/RecargaValeTransporteItem/{i1}", new { idRecarga = rec, idValeTransporte = 8, valor = 80m, margem = 4m, saldo = 5m, observacao = (string?)null, isRecarregado = true });
            JsonNode lido = _api.Get($"/api/RecargaValeTransporteItem/{i1}");
            Assert.Equal(80m, (decimal)lido["valor"]!);
            Assert.Equal(8, (int)lido["idValeTransporte"]!);
            Assert.Null(lido["observacao"]);
            Assert.True((bool)lido["isRecarregado"]!);
            _api.ConferirLog("Recargavaletransporteitem", "UPDATE", "IdRecargaItem", i1);
        }

        [Fact]
        public void Item_CadaPatchMudaSoSeuCampo_E_DevolveOItem()
        {
            int i = Item(Recarga(U(), new DateTime(2093, 1, 1), new DateTime(2093, 1, 31)), 100m);
            JsonNode esperado = _api.Get($"/api/RecargaValeTransporteItem/{i}");
            // Each route changes one field. esperado keeps every earlier change, so each
            // comparison also proves that the previous patches stayed in place.
            foreach ((string rota, object corpo, string campo, JsonNode valor) in new (string, object, string, JsonNode)[]
            {
                ("margem", new { margem = 3.25m }, "margem", 3.25m),
                ("observacao", new { observacao = "nova" }, "observacao", "nova"),
                ("recarregado", new { isRecarregado = true }, "isRecarregado", true),
                ("saldo", new { saldo = 7.75m }, "saldo", 7.75m),
            })
            {
                var (status, json) = _api.Enviar(HttpMethod.Patch, $"/api/RecargaValeTransporteItem/{rota}/{i}", corpo);
                Assert.Equal(HttpStatusCode.OK, status);
                esperado[campo] = valor;
                Assert.Equal(esperado.ToJsonString(), json!.ToJsonString());
                Assert.Equal(esperado.ToJsonString(), _api.Get($"/api/RecargaValeTransporteItem/{i}").ToJsonString());
            }
            _api.ConferirLog("Recargavaletransporteitem", "UPDATE", "IdRecargaItem", i);
        }

        [Fact]
        public void IdDesconhecido_NaAlteracaoENaExclusao_Da500()
        {
            // int.MaxValue is used as an id that no row is expected to have.
            const int id = int.MaxValue;
            foreach ((HttpMethod metodo, string rota, object? corpo) in new (HttpMethod, string, object?)[]
            {
                (HttpMethod.Put, "FuncionarioValeTransporteTipoCartao", new { descricao = "x", ativo = true }),
                (HttpMethod.Put, "FuncionarioValeTransporte", Vale(1, "x", "x")),
                (HttpMethod.Delete, "FuncionarioValeTransporte", null),
                (HttpMethod.Put, "RecargaValeTransporte", new { descricao = "x", dataInicio = DateTime.Today, dataFim = DateTime.Today, ativo = true }),
                (HttpMethod.Patch, "RecargaValeTransporte/ativo", new { ativo = true }),
                (HttpMethod.Put, "RecargaValeTransporteItem", new { idRecarga = 1, idValeTransporte = 1, valor = 1m, margem = 1m, saldo = 1m, isRecarregado = false }),
                (HttpMethod.Patch, "RecargaValeTransporteItem/saldo", new { saldo = 1m }),
            })
            {
                var (status, json) = _api.Enviar(metodo, $"/api/{rota}/{id}", corpo);
                // The message names the method and route, so a failure shows which case broke.
                Assert.True(status == HttpStatusCode.InternalServerError, $"{metodo} {rota}: {status}");
                Assert.NotEmpty(json!.AsArray());
            }
        }
    }
}
