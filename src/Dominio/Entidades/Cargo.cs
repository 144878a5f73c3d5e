/*
 * Entity for Cargo with the integer key IdCargo and a Descricao.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.Dominio.Entidades
{
    public class Cargo
    {
        [Key]
        public int IdCargo { get; set; }
        public string Descricao { get; set; }
    }
}
