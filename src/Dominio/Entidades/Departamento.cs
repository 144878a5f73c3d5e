/*
 * Entity for Departamento with the key IdDepartamento and a Descricao.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.Dominio.Entidades
{
    public class Departamento
    {
        [Key]
        public int IdDepartamento { get; set; }
        public string Descricao { get; set; }
    }
}
