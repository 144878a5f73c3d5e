/*
 * Read-only shape of a dependent type: its id and Descricao.
 */
namespace ValriRex.Foco.Backend.DTOs.DTOs
{
    public class ReadFuncionarioDependenteTipoDto
    {
        public int IdDependenteTipo { get; set; }
        public string Descricao { get; set; }
    }
}
