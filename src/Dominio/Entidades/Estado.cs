/*
 * Entity for Estado keyed by IdEstado, holding IdPais, a Nome and a Sigla, with no navigation
 * declared.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.Dominio.Entidades
{
    public class Estado
    {
        [Key]
        public int IdEstado { get; set; }
        public int IdPais { get; set; }
        public string Nome { get; set; }
        public string Sigla { get; set; }
    }
}
