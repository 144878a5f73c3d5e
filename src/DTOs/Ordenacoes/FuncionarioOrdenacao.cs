/*
 * Sort options for Funcionario by Id, NomeCompleto or DataAdmissao; the default is Id ascending.
 */
namespace ValriRex.Foco.Backend.DTOs.Ordenacoes
{
    public enum CampoOrdenacaoFuncionario { Id, NomeCompleto, DataAdmissao }

    public class FuncionarioOrdenacao
    {
        public CampoOrdenacaoFuncionario OrdenarPor { get; set; }
        public bool IsDecrescente { get; set; }
    }
}
