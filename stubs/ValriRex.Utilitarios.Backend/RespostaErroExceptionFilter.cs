// Substituto (stub) da biblioteca ValriRex.Utilitarios.Backend, que não pode ser obtida.
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Utilitarios.Backend.ExceptionFilter
{
    /// <summary>
    /// Responde uma exceção não tratada com 500 e a lista de RespostaErro.
    /// </summary>
    public class RespostaErroExceptionFilter : IExceptionFilter
    {
        public void OnException(ExceptionContext context)
        {
            List<RespostaErro> lista = new();
            for (Exception? ex = context.Exception; ex != null; ex = ex.InnerException)
                lista.Add(new RespostaErro { Mensagem = ex.Message });

            context.Result = new ObjectResult(lista) { StatusCode = 500 };
            context.ExceptionHandled = true;
        }
    }
}
