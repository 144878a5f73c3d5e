/*
 * Query filter for Log entries by user, Tabela, Acao and a minimum and maximum bound on Data. All
 * fields are nullable.
 */
namespace ValriRex.Foco.Backend.DTOs.Filtros
{
    public class LogFiltro
    {
        public int? IdUsuario { get; set; }
        public string? Tabela { get; set; }
        public string? Acao { get; set; }
        public DateTime? DataMinimo { get; set; }
        public DateTime? DataMaximo { get; set; }
    }
}
