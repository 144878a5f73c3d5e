/*
 * Sort options for Cargo listings by Id or Descricao, ascending unless IsDecrescente is set.
 */
namespace ValriRex.Foco.Backend.DTOs.Ordenacoes
{
    public enum CampoOrdenacaoCargo { Id, Descricao }

    public class CargoOrdenacao
    {
        public CampoOrdenacaoCargo OrdenarPor { get; set; }
        public bool IsDecrescente { get; set; }
    }
}
