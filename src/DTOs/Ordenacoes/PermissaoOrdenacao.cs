/*
 * Sort options for Permissao: DataCriacao is the first enum member and IsDecrescente starts true,
 * so a new instance means DataCriacao descending.
 */
namespace ValriRex.Foco.Backend.DTOs.Ordenacoes
{
    public enum CampoOrdenacaoPermissao { DataCriacao, Id, Descricao }

    public class PermissaoOrdenacao
    {
        public CampoOrdenacaoPermissao OrdenarPor { get; set; }
        public bool IsDecrescente { get; set; } = true;
    }
}
