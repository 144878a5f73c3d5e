/*
 * Read, create and update shapes for a Permissao. Writes carry only a required Descricao.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.DTOs.DTOs
{
    public class ReadPermissaoDto
    {
        public int IdPermissao { get; set; }
        public string Descricao { get; set; }
        /// <summary>
        /// Read only. No write shape supplies DataCriacao.
        /// </summary>
        public DateTime DataCriacao { get; set; }
    }

    public class CreatePermissaoDto
    {
        [Required] public string Descricao { get; set; }
    }

    public class UpdatePermissaoDto
    {
        [Required] public string Descricao { get; set; }
    }
}
