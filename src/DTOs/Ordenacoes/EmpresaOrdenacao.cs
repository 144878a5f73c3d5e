/*
 * Sort options for Empresa listings by Id or Nome; a new instance means Id ascending.
 */
namespace ValriRex.Foco.Backend.DTOs.Ordenacoes
{
    public enum CampoOrdenacaoEmpresa { Id, Nome }

    public class EmpresaOrdenacao
    {
        public CampoOrdenacaoEmpresa OrdenarPor { get; set; }
        public bool IsDecrescente { get; set; }
    }
}
