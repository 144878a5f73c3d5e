/*
 * Lookup entity for Sexo with the key IdSexo and a Descricao.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.Dominio.Entidades
{
    public class Sexo
    {
        [Key]
        public int IdSexo { get; set; }
        public string Descricao { get; set; }
    }
}
