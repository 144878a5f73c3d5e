/*
 * Read and create shapes for the link between a profile and a notification type. This file has no
 * update shape, so a link is only created or read.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.DTOs.DTOs
{
    public class ReadUsuarioPerfilNotificacaoDto
    {
        public int IdPerfilNotificacao { get; set; }
        public int IdPerfil { get; set; }
        public int IdTipoNotificacao { get; set; }
    }

    public class CreateUsuarioPerfilNotificacaoDto
    {
        /// <summary>
        /// Both ids are int? with [Required], so each must be present.
        /// </summary>
        [Required] public int? IdPerfil { get; set; }
        [Required] public int? IdTipoNotificacao { get; set; }
    }
}
