/*
 * Sort options for FuncionarioValeTransporte listings by Id, Descricao or Codigo; the default is
 * Id ascending when left unset.
 */
namespace ValriRex.Foco.Backend.DTOs.Ordenacoes
{
    public enum CampoOrdenacaoFuncionarioValeTransporte { Id, Descricao, Codigo }

    public class FuncionarioValeTransporteOrdenacao
    {
        public CampoOrdenacaoFuncionarioValeTransporte OrdenarPor { get; set; }
        public bool IsDecrescente { get; set; }
    }
}
