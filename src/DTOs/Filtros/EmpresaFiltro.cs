/*
 * Query filter for Empresa listings. Every field, Ativo included, is nullable.
 */
namespace ValriRex.Foco.Backend.DTOs.Filtros
{
    public class EmpresaFiltro
    {
        public string? Nome { get; set; }
        public string? Cnpj { get; set; }
        public bool? Ativo { get; set; }
    }
}
