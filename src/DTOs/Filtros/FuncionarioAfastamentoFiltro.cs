/*
 * Query filter for afastamentos: an employee id and a minimum and maximum bound on DataFim.
 */
namespace ValriRex.Foco.Backend.DTOs.Filtros
{
    public class FuncionarioAfastamentoFiltro
    {
        public int? IdFuncionario { get; set; }
        public DateTime? DataFimMinimo { get; set; }
        public DateTime? DataFimMaximo { get; set; }
    }
}
