/*
 * Read, create and update shapes for a Log entry that records a Tabela, an Acao and a Registro,
 * with an optional user.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.DTOs.DTOs
{
    public class ReadLogDto
    {
        public int IdLog { get; set; }
        public int? IdUsuario { get; set; }
        /// <summary>
        /// Appears only on read. Neither write shape lets a caller supply the date.
        /// </summary>
        public DateTime Data { get; set; }
        public string Tabela { get; set; }
        public string Acao { get; set; }
        public string Registro { get; set; }
    }

    public class CreateLogDto
    {
        /// <summary>
        /// Nullable and not required, so an entry can be written with no user.
        /// </summary>
        public int? IdUsuario { get; set; }
        [Required] public string Tabela { get; set; }
        [Required] public string Acao { get; set; }
        /// <summary>
        /// Required, so a null or empty Registro fails validation.
        /// </summary>
        [Required] public string Registro { get; set; }
    }

    public class UpdateLogDto
    {
        public int? IdUsuario { get; set; }
        [Required] public string Tabela { get; set; }
        [Required] public string Acao { get; set; }
        [Required] public string Registro { get; set; }
    }
}
