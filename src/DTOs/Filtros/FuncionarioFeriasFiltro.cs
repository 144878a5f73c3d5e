/*
 * Query filter for Ferias: an employee id and a minimum and maximum bound on DataInicio.
 */
namespace ValriRex.Foco.Backend.DTOs.Filtros
{
    public class FuncionarioFeriasFiltro
    {
        public int? IdFuncionario { get; set; }
        public DateTime? DataInicioMinimo { get; set; }
        public DateTime? DataInicioMaximo { get; set; }
    }
}
