/*
 * Read, create and update shapes for a vale-transporte card type. Only Descricao is required, and
 * Ativo binds as false when omitted.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.DTOs.DTOs
{
    public class ReadFuncionarioValeTransporteTipoCartaoDto
    {
        public int IdTipoCartao { get; set; }
        public string Descricao { get; set; }
        public bool Ativo { get; set; }
    }

    public class CreateFuncionarioValeTransporteTipoCartaoDto
    {
        [Required] public string Descricao { get; set; }
        /// <summary>
        /// Plain bool with no [Required], so a missing value means false, not a validation error.
        /// </summary>
        public bool Ativo { get; set; }
    }

    public class UpdateFuncionarioValeTransporteTipoCartaoDto
    {
        [Required] public string Descricao { get; set; }
        public bool Ativo { get; set; }
    }
}
