/*
 * Sort options for RecargaValeTransporteItem listings by Id, Valor or Saldo; the default is Id
 * ascending.
 */
namespace ValriRex.Foco.Backend.DTOs.Ordenacoes
{
    public enum CampoOrdenacaoRecargaValeTransporteItem { Id, Valor, Saldo }

    public class RecargaValeTransporteItemOrdenacao
    {
        public CampoOrdenacaoRecargaValeTransporteItem OrdenarPor { get; set; }
        public bool IsDecrescente { get; set; }
    }
}
