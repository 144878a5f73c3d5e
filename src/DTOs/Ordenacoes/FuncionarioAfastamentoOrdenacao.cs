/*
 * Sort options for FuncionarioAfastamento by Id, DataInicio or DataFim; a new instance means Id
 * ascending.
 */
namespace ValriRex.Foco.Backend.DTOs.Ordenacoes
{
    public enum CampoOrdenacaoFuncionarioAfastamento { Id, DataInicio, DataFim }

    public class FuncionarioAfastamentoOrdenacao
    {
        public CampoOrdenacaoFuncionarioAfastamento OrdenarPor { get; set; }
        public bool IsDecrescente { get; set; }
    }
}
