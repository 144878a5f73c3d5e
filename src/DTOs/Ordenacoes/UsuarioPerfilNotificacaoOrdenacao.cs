/*
 * Sort options for UsuarioPerfilNotificacao; Id is the only field, so only the direction can vary.
 */
namespace ValriRex.Foco.Backend.DTOs.Ordenacoes
{
    public enum CampoOrdenacaoUsuarioPerfilNotificacao { Id }

    public class UsuarioPerfilNotificacaoOrdenacao
    {
        public CampoOrdenacaoUsuarioPerfilNotificacao OrdenarPor { get; set; }
        public bool IsDecrescente { get; set; }
    }
}
