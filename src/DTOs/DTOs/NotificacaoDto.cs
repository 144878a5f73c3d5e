/*
 * Read and create shapes for a Notificacao. The only update shape changes just IsVisualizado.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.DTOs.DTOs
{
    public class ReadNotificacaoDto
    {
        public int IdNotificacao { get; set; }
        public int IdUsuario { get; set; }
        public int IdTipoNotificacao { get; set; }
        public string Descricao { get; set; }
        public DateTime Data { get; set; }
        public bool IsVisualizado { get; set; }
    }

    public class CreateNotificacaoDto
    {
        /// <summary>
        /// IdUsuario and IdTipoNotificacao are int? with [Required], so both must be present.
        /// IdTipoNotificacao matches ReadNotificacaoTipoDto ids.
        /// </summary>
        [Required] public int? IdUsuario { get; set; }
        [Required] public int? IdTipoNotificacao { get; set; }
        [Required] public string Descricao { get; set; }
        /// <summary>
        /// Unlike the Log shapes, the caller supplies the notification date here, and it is
        /// required.
        /// </summary>
        [Required] public DateTime? Data { get; set; }
        public bool IsVisualizado { get; set; }
    }

    /// <summary>
    /// Partial update body that changes only the viewed flag.
    /// </summary>
    public class UpdateVisualizadoNotificacaoDto
    {
        public bool IsVisualizado { get; set; }
    }
}
