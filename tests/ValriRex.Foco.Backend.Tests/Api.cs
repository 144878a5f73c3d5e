using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using ValriRex.Foco.Backend.Dados.Entidades;
using ValriRex.Foco.Backend.Dominio.Entidades;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ValriRex.Foco.Backend.Tests
{
    /// <summary>
    /// O programa inteiro em processo, contra o banco de testes (scripts/testar.sh), com o cliente
    /// já logado como o usuário inicial.
    /// </summary>
    public class Api : IDisposable
    {
        internal readonly WebApplicationFactory<Program> Fabrica = new();
        private HttpClient? _cliente;

        public HttpClient CreateClient() => Fabrica.CreateClient();

        public void Dispose() => Fabrica.Dispose();

        public HttpClient Cliente => _cliente ??= Logar("admin", "Foco@123");

        public HttpClient Logar(string usuario, string senha)
        {
            HttpClient cliente = CreateClient();
            HttpResponseMessage resposta = cliente.PostAsJsonAsync("/api/Login", new { userName = usuario, password = senha }).Result;
            Assert.Equal(HttpStatusCode.OK, resposta.StatusCode);
            cliente.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", resposta.Content.ReadAsStringAsync().Result);
            return cliente;
        }

        /// <summary>
        /// Envia a requisição e devolve o status e o corpo (nulo quando vazio).
        /// </summary>
        public (HttpStatusCode Status, JsonNode? Json) Enviar(HttpMethod metodo, string url, object? corpo = null)
        {
            HttpRequestMessage requisicao = new(metodo, url);
            if (corpo != null) requisicao.Content = JsonContent.Create(corpo);
            HttpResponseMessage resposta = Cliente.SendAsync(requisicao).Result;
            string texto = resposta.Content.ReadAsStringAsync().Result;
            return (resposta.StatusCode, texto.Length == 0 ? null : JsonNode.Parse(texto));
        }

        public JsonNode Get(string url) => Sucesso(HttpMethod.Get, url, null, HttpStatusCode.OK);

        public JsonNode Post(string url, object corpo) => Sucesso(HttpMethod.Post, url, corpo, HttpStatusCode.Created);

        public JsonNode Put(string url, object corpo) => Sucesso(HttpMethod.Put, url, corpo, HttpStatusCode.OK);

        private JsonNode Sucesso(HttpMethod metodo, string url, object? corpo, HttpStatusCode esperado)
        {
            var (status, json) = Enviar(metodo, url, corpo);
            Assert.True(status == esperado, $"{metodo} {url}: {status} {json}");
            return json!;
        }

        public int NovoFuncionario(string nome) =>
            (int)Post("/api/Funcionario", new { nomeCompleto = nome, cpf = "123.456.789-00", dataAdmissao = "2024-01-02" })["idFuncionario"]!;

        /// <summary>
        /// A escrita deixou uma linha de Log com a tabela, a ação, o registro e o usuário logado (admin, id 1).
        /// </summary>
        public void ConferirLog(string tabela, string acao, string chave, int id)
        {
            Banco(ctx => Assert.Contains(ctx.Set<Log>().Where(l => l.Tabela == tabela && l.Acao == acao).ToList(),
                l => l.IdUsuario == 1 && JsonNode.Parse(l.Registro)![chave]!.GetValue<int>() == id));
        }

        /// <summary>
        /// Acesso direto ao banco, para preparar o que a API não grava.
        /// </summary>
        public void Banco(Action<FocoContext> acao)
        {
            using IServiceScope escopo = Fabrica.Services.CreateScope();
            acao(escopo.ServiceProvider.GetRequiredService<FocoContext>());
        }
    }

    [CollectionDefinition("api")]
    public class ApiColecao : ICollectionFixture<Api> { }
}
