/*
 * Query filter for Funcionario listings by NomeCompleto, Cpf and Ativo. All fields are nullable.
 */
namespace ValriRex.Foco.Backend.DTOs.Filtros
{
    public class FuncionarioFiltro
    {
        public string? NomeCompleto { get; set; }
        public string? Cpf { get; set; }
        public bool? Ativo { get; set; }
    }
}
