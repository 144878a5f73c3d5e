/*
 * Entity for Escolaridade with the key IdEscolaridade and a Descricao.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.Dominio.Entidades
{
    public class Escolaridade
    {
        [Key]
        public int IdEscolaridade { get; set; }
        public string Descricao { get; set; }
    }
}
