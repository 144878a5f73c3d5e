/*
 * Lookup entity for FuncionarioDependenteTipo with the key IdDependenteTipo and a Descricao.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.Dominio.Entidades
{
    public class FuncionarioDependenteTipo
    {
        [Key]
        public int IdDependenteTipo { get; set; }
        public string Descricao { get; set; }
    }
}
