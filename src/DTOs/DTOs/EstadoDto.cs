/*
 * Read-only shape of an Estado, tied to its Pais through IdPais.
 */
namespace ValriRex.Foco.Backend.DTOs.DTOs
{
    public class ReadEstadoDto
    {
        public int IdEstado { get; set; }
        public int IdPais { get; set; }
        public string Nome { get; set; }
        public string Sigla { get; set; }
    }
}
