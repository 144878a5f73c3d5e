/*
 * Read, create and update shapes for one item of a RecargaValeTransporte. Each item ties a recarga
 * (IdRecarga) to one vale-transporte card (IdValeTransporte) and holds Valor, Margem and Saldo
 * with an optional Observacao and a recharged flag. Four single-field bodies let Margem,
 * Observacao, IsRecarregado or Saldo change alone, without resending the whole item.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.DTOs.DTOs
{
    public class ReadRecargaValeTransporteItemDto
    {
        public int IdRecargaItem { get; set; }
        public int IdRecarga { get; set; }
        /// <summary>
        /// Matches IdValeTransporte of ReadFuncionarioValeTransporteDto.
        /// </summary>
        public int IdValeTransporte { get; set; }
        public decimal Valor { get; set; }
        /// <summary>
        /// Valor, Margem and Saldo are stored separately. Nothing in these shapes derives one from
        /// the others.
        /// </summary>
        public decimal Margem { get; set; }
        public decimal Saldo { get; set; }
        public string? Observacao { get; set; }
        public bool IsRecarregado { get; set; }
    }

    public class CreateRecargaValeTransporteItemDto
    {
        [Required] public int? IdRecarga { get; set; }
        [Required] public int? IdValeTransporte { get; set; }
        [Required] public decimal? Valor { get; set; }
        [Required] public decimal? Margem { get; set; }
        /// <summary>
        /// The three amounts are decimal? with [Required], so each must be present and none
        /// defaults to 0.
        /// </summary>
        [Required] public decimal? Saldo { get; set; }
        /// <summary>
        /// Optional. It may be null on both create and update.
        /// </summary>
        public string? Observacao { get; set; }
        /// <summary>
        /// Not required, so a new item binds as not recharged when the field is omitted.
        /// </summary>
        public bool IsRecarregado { get; set; }
    }

    public class UpdateRecargaValeTransporteItemDto
    {
        [Required] public int? IdRecarga { get; set; }
        [Required] public int? IdValeTransporte { get; set; }
        [Required] public decimal? Valor { get; set; }
        [Required] public decimal? Margem { get; set; }
        [Required] public decimal? Saldo { get; set; }
        public string? Observacao { get; set; }
        public bool IsRecarregado { get; set; }
    }

    /// <summary>
    /// Holds a plain decimal, so an omitted Margem binds as 0.
    /// </summary>
    public class UpdateRecargaValeTransporteItemDto_Margem
    {
        public decimal Margem { get; set; }
    }

    public class UpdateRecargaValeTransporteItemDto_Observacao
    {
        /// <summary>
        /// Nullable, so this body can carry a null Observacao.
        /// </summary>
        public string? Observacao { get; set; }
    }

    public class UpdateRecargaValeTransporteItemDto_Recarregado
    {
        /// <summary>
        /// Plain bool: a body without the field binds as false.
        /// </summary>
        public bool IsRecarregado { get; set; }
    }

    public class UpdateRecargaValeTransporteItemDto_Saldo
    {
        /// <summary>
        /// Holds a plain decimal, so an omitted Saldo binds as 0.
        /// </summary>
        public decimal Saldo { get; set; }
    }
}
