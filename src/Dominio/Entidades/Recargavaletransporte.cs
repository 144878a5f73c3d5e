/*
 * Entity keyed by IdRecarga, with a Descricao, a required period from DataInicio to DataFim and an
 * Ativo flag.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.Dominio.Entidades
{
    public class Recargavaletransporte
    {
        [Key]
        public int IdRecarga { get; set; }
        public string Descricao { get; set; }
        public DateTime DataInicio { get; set; }
        public DateTime DataFim { get; set; }
        public bool Ativo { get; set; }
    }
}
