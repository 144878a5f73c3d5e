namespace ValriRex.Foco.Backend.DTOs.DTOs
{
    public class ReadEmpresaDto
    {
        public int IdEmpresa { get; set; }
        public string Nome { get; set; }
        public string Cnpj { get; set; }
        public bool Ativo { get; set; }
    }

    public class CreateEmpresaDto
    {
        public string Nome { get; set; }
        public string Cnpj { get; set; }
        public bool Ativo { get; set; }
    }

    public class UpdateEmpresaDto
    {
        public string Nome { get; set; }
        public string Cnpj { get; set; }
        public bool Ativo { get; set; }
    }
}
