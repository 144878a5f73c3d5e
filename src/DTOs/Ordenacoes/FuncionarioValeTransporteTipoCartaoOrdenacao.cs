/*
 * Sort options for FuncionarioValeTransporteTipoCartao listings by Id or Descricao; a new instance
 * means Id ascending.
 */
namespace ValriRex.Foco.Backend.DTOs.Ordenacoes
{
    public enum CampoOrdenacaoFuncionarioValeTransporteTipoCartao { Id, Descricao }

    public class FuncionarioValeTransporteTipoCartaoOrdenacao
    {
        public CampoOrdenacaoFuncionarioValeTransporteTipoCartao OrdenarPor { get; set; }
        public bool IsDecrescente { get; set; }
    }
}
