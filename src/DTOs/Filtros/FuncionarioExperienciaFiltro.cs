/*
 * Query filter for Experiencia records: an employee, minimum and maximum bounds on each limit
 * date, and two flags. One flag is on the employee's Ativo state and the other on IsEfetivado. All
 * fields are nullable.
 */
namespace ValriRex.Foco.Backend.DTOs.Filtros
{
    public class FuncionarioExperienciaFiltro
    {
        public int? IdFuncionario { get; set; }
        public DateTime? DataLimite01Minimo { get; set; }
        public DateTime? DataLimite01Maximo { get; set; }
        public DateTime? DataLimite02Minimo { get; set; }
        public DateTime? DataLimite02Maximo { get; set; }
        /// <summary>
        /// Checks the Funcionario's Ativo state, not a field of the Experiencia record itself.
        /// </summary>
        public bool? AtivoFuncionario { get; set; }
        public bool? IsEfetivado { get; set; }
    }
}
