/*
 * Sort options for FuncionarioExperiencia by Id, DataInicio or either limit date; the default is
 * Id ascending.
 */
namespace ValriRex.Foco.Backend.DTOs.Ordenacoes
{
    public enum CampoOrdenacaoFuncionarioExperiencia { Id, DataInicio, DataLimite01, DataLimite02 }

    public class FuncionarioExperienciaOrdenacao
    {
        public CampoOrdenacaoFuncionarioExperiencia OrdenarPor { get; set; }
        public bool IsDecrescente { get; set; }
    }
}
