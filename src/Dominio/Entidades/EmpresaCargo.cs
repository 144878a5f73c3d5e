/*
 * Links an Empresa to a Cargo by their ids, with IdEmpresaCargo as the row's own key.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.Dominio.Entidades
{
    public class EmpresaCargo
    {
        [Key]
        public int IdEmpresaCargo { get; set; }
        public int IdEmpresa { get; set; }
        public int IdCargo { get; set; }
    }
}
