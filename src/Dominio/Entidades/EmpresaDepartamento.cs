/*
 * Links an Empresa to a Departamento by their ids; IdEmpresaDepartamento is the row's own key.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.Dominio.Entidades
{
    public class EmpresaDepartamento
    {
        [Key]
        public int IdEmpresaDepartamento { get; set; }
        public int IdEmpresa { get; set; }
        public int IdDepartamento { get; set; }
    }
}
