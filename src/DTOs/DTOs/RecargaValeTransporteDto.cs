/*
 * Read, create and update shapes for a RecargaValeTransporte period, plus a body that changes only
 * its Ativo flag.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.DTOs.DTOs
{
    public class ReadRecargaValeTransporteDto
    {
        public int IdRecarga { get; set; }
        public string Descricao { get; set; }
        /// <summary>
        /// Non-nullable on read, because both dates are required on every write.
        /// </summary>
        public DateTime DataInicio { get; set; }
        public DateTime DataFim { get; set; }
        public bool Ativo { get; set; }
    }

    public class CreateRecargaValeTransporteDto
    {
        [Required] public string Descricao { get; set; }
        [Required] public DateTime? DataInicio { get; set; }
        /// <summary>
        /// Nothing here checks that DataFim is not before DataInicio.
        /// </summary>
        [Required] public DateTime? DataFim { get; set; }
        /// <summary>
        /// Not required, so it binds as false when omitted.
        /// </summary>
        public bool Ativo { get; set; }
    }

    public class UpdateRecargaValeTransporteDto
    {
        [Required] public string Descricao { get; set; }
        [Required] public DateTime? DataInicio { get; set; }
        [Required] public DateTime? DataFim { get; set; }
        public bool Ativo { get; set; }
    }

    /// <summary>
    /// Partial update body that toggles Ativo and leaves the other fields untouched.
    /// </summary>
    public class UpdateRecargaValeTransporteDto_Ativo
    {
        public bool Ativo { get; set; }
    }
}
