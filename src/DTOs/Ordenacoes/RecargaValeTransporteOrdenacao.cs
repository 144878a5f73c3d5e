/*
 * Sort options for RecargaValeTransporte by Id, DataInicio or Descricao; the default is Id
 * ascending.
 */
namespace ValriRex.Foco.Backend.DTOs.Ordenacoes
{
    public enum CampoOrdenacaoRecargaValeTransporte { Id, DataInicio, Descricao }

    public class RecargaValeTransporteOrdenacao
    {
        public CampoOrdenacaoRecargaValeTransporte OrdenarPor { get; set; }
        public bool IsDecrescente { get; set; }
    }
}
