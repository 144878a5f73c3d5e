/*
 * Sort options for FuncionarioDependente by Id or Nome; values left unset mean Id ascending.
 */
namespace ValriRex.Foco.Backend.DTOs.Ordenacoes
{
    public enum CampoOrdenacaoFuncionarioDependente { Id, Nome }

    public class FuncionarioDependenteOrdenacao
    {
        public CampoOrdenacaoFuncionarioDependente OrdenarPor { get; set; }
        public bool IsDecrescente { get; set; }
    }
}
