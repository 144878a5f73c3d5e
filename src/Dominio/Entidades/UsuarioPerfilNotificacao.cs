/*
 * Links a UsuarioPerfil to a NotificacaoTipo through IdPerfil and IdTipoNotificacao, keyed by
 * IdPerfilNotificacao.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.Dominio.Entidades
{
    public class UsuarioPerfilNotificacao
    {
        [Key]
        public int IdPerfilNotificacao { get; set; }
        public int IdPerfil { get; set; }
        public int IdTipoNotificacao { get; set; }
    }
}
