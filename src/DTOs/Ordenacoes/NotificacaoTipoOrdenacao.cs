/*
 * Sort options for NotificacaoTipo by Id or Descricao; a new instance means Id ascending.
 */
namespace ValriRex.Foco.Backend.DTOs.Ordenacoes
{
    public enum CampoOrdenacaoNotificacaoTipo { Id, Descricao }

    public class NotificacaoTipoOrdenacao
    {
        public CampoOrdenacaoNotificacaoTipo OrdenarPor { get; set; }
        public bool IsDecrescente { get; set; }
    }
}
