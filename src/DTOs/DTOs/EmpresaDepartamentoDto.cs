/*
 * Read and create shapes for the link between an Empresa and a Departamento.
 * IEmpresaDepartamentoServico offers Insert and Delete for it but no Update.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.DTOs.DTOs
{
    public class ReadEmpresaDepartamentoDto
    {
        public int IdEmpresaDepartamento { get; set; }
        public int IdEmpresa { get; set; }
        public int IdDepartamento { get; set; }
    }

    public class CreateEmpresaDepartamentoDto
    {
        [Required] public int? IdEmpresa { get; set; }
        [Required] public int? IdDepartamento { get; set; }
    }
}
