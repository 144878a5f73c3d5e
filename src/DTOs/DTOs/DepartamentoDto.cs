namespace ValriRex.Foco.Backend.DTOs.DTOs
{
    public class ReadDepartamentoDto
    {
        public int IdDepartamento { get; set; }
        public string Descricao { get; set; }
    }

    public class CreateDepartamentoDto
    {
        public string Descricao { get; set; }
    }

    public class UpdateDepartamentoDto
    {
        public string Descricao { get; set; }
    }
}
