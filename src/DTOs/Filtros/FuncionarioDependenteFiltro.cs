/*
 * Query filter for dependents by employee, dependent type and Nome. All fields are nullable.
 */
namespace ValriRex.Foco.Backend.DTOs.Filtros
{
    public class FuncionarioDependenteFiltro
    {
        public int? IdFuncionario { get; set; }
        public int? IdDependenteTipo { get; set; }
        public string? Nome { get; set; }
    }
}
