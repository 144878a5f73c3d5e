/*
 * Sort options for FuncionarioFerias by Id or DataInicio; the default is Id ascending.
 */
namespace ValriRex.Foco.Backend.DTOs.Ordenacoes
{
    public enum CampoOrdenacaoFuncionarioFerias { Id, DataInicio }

    public class FuncionarioFeriasOrdenacao
    {
        public CampoOrdenacaoFuncionarioFerias OrdenarPor { get; set; }
        public bool IsDecrescente { get; set; }
    }
}
