/*
 * Item row keyed by IdRecargaItem that links IdRecarga to IdValeTransporte, with decimal Valor,
 * Margem and Saldo.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.Dominio.Entidades
{
    public class Recargavaletransporteitem
    {
        [Key]
        public int IdRecargaItem { get; set; }
        public int IdRecarga { get; set; }
        public int IdValeTransporte { get; set; }
        public decimal Valor { get; set; }
        public decimal Margem { get; set; }
        public decimal Saldo { get; set; }
        /// <summary>
        /// Observacao is the only nullable field; it and IsRecarregado each have a narrow update in
        /// IRecargaValeTransporteItemServico.
        /// </summary>
        public string? Observacao { get; set; }
        public bool IsRecarregado { get; set; }
    }
}
