/*
 * Read-only shape of an inactivation reason with its Ativo flag.
 */
namespace ValriRex.Foco.Backend.DTOs.DTOs
{
    public class ReadFuncionarioMotivoInativacaoDto
    {
        public int IdMotivoInativacao { get; set; }
        public string Descricao { get; set; }
        public bool Ativo { get; set; }
    }
}
