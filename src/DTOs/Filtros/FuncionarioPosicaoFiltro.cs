/*
 * Query filter for positions by company-cargo link, company-department link and Ativo. All fields
 * are nullable.
 */
namespace ValriRex.Foco.Backend.DTOs.Filtros
{
    public class FuncionarioPosicaoFiltro
    {
        public int? IdEmpresaCargo { get; set; }
        public int? IdEmpresaDepartamento { get; set; }
        public bool? Ativo { get; set; }
    }
}
