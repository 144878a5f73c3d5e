/*
 * Sort options for Usuario listings by Id or UserName; the default is Id ascending.
 */
namespace ValriRex.Foco.Backend.DTOs.Ordenacoes
{
    public enum CampoOrdenacaoUsuario { Id, UserName }

    public class UsuarioOrdenacao
    {
        public CampoOrdenacaoUsuario OrdenarPor { get; set; }
        public bool IsDecrescente { get; set; }
    }
}
