/*
 * Entity for Cidade keyed by IdCidade; IdEstado is the foreign key behind the optional Estado
 * navigation, which is virtual for lazy loading.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ValriRex.Foco.Backend.Dominio.Entidades
{
    public class Cidade
    {
        [Key]
        public int IdCidade { get; set; }
        public int IdEstado { get; set; }
        public string Nome { get; set; }
        [ForeignKey(nameof(IdEstado))]
        public virtual Estado? Estado { get; set; }
    }
}
