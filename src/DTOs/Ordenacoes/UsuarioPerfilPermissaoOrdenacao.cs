/*
 * Sort options for UsuarioPerfilPermissao; Id is the only field, so only IsDecrescente matters.
 */
namespace ValriRex.Foco.Backend.DTOs.Ordenacoes
{
    public enum CampoOrdenacaoUsuarioPerfilPermissao { Id }

    public class UsuarioPerfilPermissaoOrdenacao
    {
        public CampoOrdenacaoUsuarioPerfilPermissao OrdenarPor { get; set; }
        public bool IsDecrescente { get; set; }
    }
}
