/*
 * Read-only shape of an EstadoCivil entry: its id and Descricao.
 */
namespace ValriRex.Foco.Backend.DTOs.DTOs
{
    public class ReadEstadoCivilDto
    {
        public int IdEstadoCivil { get; set; }
        public string Descricao { get; set; }
    }
}
