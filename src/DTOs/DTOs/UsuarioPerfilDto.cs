namespace ValriRex.Foco.Backend.DTOs.DTOs
{
    public class ReadUsuarioPerfilDto
    {
        public int IdPerfil { get; set; }
        public string Descricao { get; set; }
    }

    public class CreateUsuarioPerfilDto
    {
        public string Descricao { get; set; }
    }

    public class UpdateUsuarioPerfilDto
    {
        public string Descricao { get; set; }
    }
}
