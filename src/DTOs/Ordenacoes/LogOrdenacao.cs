/*
 * Sort options for Log listings by Id or Data; the default is Id ascending.
 */
namespace ValriRex.Foco.Backend.DTOs.Ordenacoes
{
    public enum CampoOrdenacaoLog { Id, Data }

    public class LogOrdenacao
    {
        public CampoOrdenacaoLog OrdenarPor { get; set; }
        public bool IsDecrescente { get; set; }
    }
}
