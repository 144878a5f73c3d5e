/*
 * Query filter for Empresa–Departamento links. Both ids are nullable and may stay unset.
 */
namespace ValriRex.Foco.Backend.DTOs.Filtros
{
    public class EmpresaDepartamentoFiltro
    {
        public int? IdEmpresa { get; set; }
        public int? IdDepartamento { get; set; }
    }
}
