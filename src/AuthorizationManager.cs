using Microsoft.AspNetCore.Mvc;
using ValriRex.Utilitarios.Backend.Funcoes;
using System.Security.Claims;

namespace ValriRex.Foco.Backend.WebApi
{
    internal static class AuthorizationManager
    {
        /// <summary>
        /// Obtém o Usuario Logado à partir do token
        /// </summary>
        internal static int GetIdUsuarioLogado(this ControllerBase controller)
        {
            Claim? id = controller.User.FindFirst("id");

            // A token without an "id" claim yields 0 rather than an exception, so callers must
            // treat 0 as "no logged-in user".
            if (id == null) return 0;

            return id.Value.ToInt();
        }
    }
}
