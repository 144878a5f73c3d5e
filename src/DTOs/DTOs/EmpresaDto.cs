/*
 * Read, create and update shapes for an Empresa. Nome and Cnpj are required on both writes, and
 * Ativo is free.
 */
using System.ComponentModel.DataAnnotations;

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
        [Required] public string Nome { get; set; }
        [Required] public string Cnpj { get; set; }
        /// <summary>
        /// Ativo has no [Required] and is a plain bool, so a body that leaves it out binds as
        /// false.
        /// </summary>
        public bool Ativo { get; set; }
    }

    public class UpdateEmpresaDto
    {
        [Required] public string Nome { get; set; }
        [Required] public string Cnpj { get; set; }
        public bool Ativo { get; set; }
    }
}
