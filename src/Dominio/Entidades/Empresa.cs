/*
 * Entity for Empresa with the key IdEmpresa, a Nome, a Cnpj and an Ativo flag.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.Dominio.Entidades
{
    public class Empresa
    {
        [Key]
        public int IdEmpresa { get; set; }
        public string Nome { get; set; }
        public string Cnpj { get; set; }
        public bool Ativo { get; set; }
    }
}
