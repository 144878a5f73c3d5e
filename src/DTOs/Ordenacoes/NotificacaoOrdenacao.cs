/*
 * Sort options for Notificacao by Id or Data; IsDecrescente starts true, so a new instance means
 * Id descending.
 */
namespace ValriRex.Foco.Backend.DTOs.Ordenacoes
{
    public enum CampoOrdenacaoNotificacao { Id, Data }

    public class NotificacaoOrdenacao
    {
        public CampoOrdenacaoNotificacao OrdenarPor { get; set; }
        public bool IsDecrescente { get; set; } = true;
    }
}
