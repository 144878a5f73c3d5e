/*
 * Read-only shape of a Pais: its id and Nome.
 */
namespace ValriRex.Foco.Backend.DTOs.DTOs
{
    public class ReadPaisDto
    {
        public int IdPais { get; set; }
        public string Nome { get; set; }
    }
}
