// Substituto (stub) da biblioteca ValriRex.Utilitarios.Backend, que não pode ser obtida:
// apenas os membros que o projeto chama, escritos a partir de quem os chama.
using System.Text.Json;
using Microsoft.AspNetCore.Mvc;

namespace ValriRex.Utilitarios.Backend.Funcoes
{
    public class RespostaErro
    {
        public string? Campo { get; set; }
        public string Mensagem { get; set; } = "";
    }

    public class Result
    {
        public bool IsSucesso { get; set; }
        public List<RespostaErro> ListaRespostaErro { get; set; } = new();
    }

    public class Result<T> : Result
    {
        public T? ValueDto { get; set; }
    }

    public class RespostaPaginada<T>
    {
        public List<T> ListaOutputDto { get; set; } = new();
        public int TotalLinhas { get; set; }
        public int? NumeroPagina { get; set; }
        public int? TamanhoPagina { get; set; }
    }

    public static class ValidadorModelState
    {
        /// <summary>
        /// Um erro por erro do ModelState; sucesso quando não há nenhum.
        /// </summary>
        public static Result ValidarModelState(ControllerBase controller)
        {
            Result result = new() { IsSucesso = controller.ModelState.IsValid };
            foreach (var item in controller.ModelState)
                foreach (var erro in item.Value.Errors)
                    result.ListaRespostaErro.Add(new RespostaErro { Campo = item.Key, Mensagem = erro.ErrorMessage });
            return result;
        }
    }

    public static class DataHora
    {
        public static DateTime DataHoraAtual() => DateTime.Now;

        /// <summary>
        /// Data atual, mantendo a hora do dia.
        /// </summary>
        public static DateTime DataAtual() => DateTime.Now;

        /// <summary>
        /// Soma dias úteis, pulando sábados e domingos (sexta + 2 = terça).
        /// </summary>
        public static DateTime DiasUteisAdicionar(DateTime data, int dias)
        {
            while (dias > 0)
            {
                data = data.AddDays(1);
                if (data.DayOfWeek != DayOfWeek.Saturday && data.DayOfWeek != DayOfWeek.Sunday) dias--;
            }
            return data;
        }
    }

    public static class Excecao
    {
        /// <summary>
        /// Devolve a exceção a lançar: a própria, ou uma nova com a mensagem que a envolve.
        /// </summary>
        public static Exception LancarExcecao(Exception ex, string? mensagem)
        {
            return String.IsNullOrEmpty(mensagem) ? ex : new Exception(mensagem, ex);
        }
    }

    public static class SerializadorJson
    {
        public static T DesserializarJson<T>(string json) => JsonSerializer.Deserialize<T>(json)!;
    }

    public static class ConversorString
    {
        /// <summary>
        /// Converte o texto em inteiro; 0 quando não é um número.
        /// </summary>
        public static int ToInt(this string texto) => int.TryParse(texto, out int valor) ? valor : 0;
    }
}
