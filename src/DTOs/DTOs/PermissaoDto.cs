namespace ValriRex.Foco.Backend.DTOs.DTOs
{
    public class ReadPermissaoDto
    {
        public int IdPermissao { get; set; }
        public string Descricao { get; set; }
        public DateTime DataCriacao { get; set; }
    }

    public class CreatePermissaoDto
    {
        public string Descricao { get; set; }
    }

    public class UpdatePermissaoDto
    {
        public string Descricao { get; set; }
    }
}
