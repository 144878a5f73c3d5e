/*
 * Read, create and update shapes for a Funcionario's vale-transporte card. The write shapes
 * require the employee, the card type, Codigo, Descricao and ValorDiario.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.DTOs.DTOs
{
    public class ReadFuncionarioValeTransporteDto
    {
        public int IdValeTransporte { get; set; }
        public int IdFuncionario { get; set; }
        /// <summary>
        /// Matches IdTipoCartao of ReadFuncionarioValeTransporteTipoCartaoDto.
        /// </summary>
        public int IdTipoCartao { get; set; }
        public string Codigo { get; set; }
        public string Descricao { get; set; }
        /// <summary>
        /// A decimal, not a double, so amounts keep exact decimal digits.
        /// </summary>
        public decimal ValorDiario { get; set; }
        public bool Ativo { get; set; }
    }

    public class CreateFuncionarioValeTransporteDto
    {
        [Required] public int? IdFuncionario { get; set; }
        [Required] public int? IdTipoCartao { get; set; }
        [Required] public string Codigo { get; set; }
        [Required] public string Descricao { get; set; }
        /// <summary>
        /// Declared as decimal? so an omitted value fails [Required]. A plain decimal would bind as
        /// 0 and pass.
        /// </summary>
        [Required] public decimal? ValorDiario { get; set; }
        /// <summary>
        /// Not required, so leaving it out creates the card with Ativo false.
        /// </summary>
        public bool Ativo { get; set; }
    }

    public class UpdateFuncionarioValeTransporteDto
    {
        [Required] public int? IdFuncionario { get; set; }
        [Required] public int? IdTipoCartao { get; set; }
        [Required] public string Codigo { get; set; }
        [Required] public string Descricao { get; set; }
        [Required] public decimal? ValorDiario { get; set; }
        public bool Ativo { get; set; }
    }
}
