/*
 * Query filter for Empresa–Cargo links. Both ids are nullable and may stay unset.
 */
namespace ValriRex.Foco.Backend.DTOs.Filtros
{
    public class EmpresaCargoFiltro
    {
        public int? IdEmpresa { get; set; }
        public int? IdCargo { get; set; }
    }
}
