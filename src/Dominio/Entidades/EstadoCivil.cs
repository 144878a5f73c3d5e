/*
 * Entity for EstadoCivil with the key IdEstadoCivil and a Descricao.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.Dominio.Entidades
{
    public class EstadoCivil
    {
        [Key]
        public int IdEstadoCivil { get; set; }
        public string Descricao { get; set; }
    }
}
