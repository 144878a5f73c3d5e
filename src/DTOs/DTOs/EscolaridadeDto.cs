/*
 * Read-only shape of an Escolaridade entry: its id and Descricao.
 */
namespace ValriRex.Foco.Backend.DTOs.DTOs
{
    public class ReadEscolaridadeDto
    {
        public int IdEscolaridade { get; set; }
        public string Descricao { get; set; }
    }
}
