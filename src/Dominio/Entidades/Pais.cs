/*
 * Entity for Pais with the key IdPais and a Nome.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.Dominio.Entidades
{
    public class Pais
    {
        [Key]
        public int IdPais { get; set; }
        public string Nome { get; set; }
    }
}
