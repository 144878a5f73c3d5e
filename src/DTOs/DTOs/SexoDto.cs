/*
 * Read-only shape of a Sexo entry: its id and Descricao.
 */
namespace ValriRex.Foco.Backend.DTOs.DTOs
{
    public class ReadSexoDto
    {
        public int IdSexo { get; set; }
        public string Descricao { get; set; }
    }
}
