/*
 * Read-only shape of a Cidade, tied to its Estado through IdEstado.
 */
namespace ValriRex.Foco.Backend.DTOs.DTOs
{
    public class ReadCidadeDto
    {
        public int IdCidade { get; set; }
        public int IdEstado { get; set; }
        public string Nome { get; set; }
    }
}
