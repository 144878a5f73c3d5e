/*
 * Entity for UsuarioPerfil with the key IdPerfil and a Descricao.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.Dominio.Entidades
{
    public class UsuarioPerfil
    {
        [Key]
        public int IdPerfil { get; set; }
        public string Descricao { get; set; }
    }
}
