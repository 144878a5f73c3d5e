/*
 * Read, create and update shapes for a Funcionario's Posicao, which points at the EmpresaCargo and
 * EmpresaDepartamento link records and not at raw cargo or department ids.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.DTOs.DTOs
{
    public class ReadFuncionarioPosicaoDto
    {
        public int IdPosicao { get; set; }
        public int IdFuncionario { get; set; }
        public int IdEmpresaCargo { get; set; }
        public int IdEmpresaDepartamento { get; set; }
        public DateTime DataInicio { get; set; }
        /// <summary>
        /// Nullable on read. Neither write shape sets DataFim, Ativo or IdPosicaoPai.
        /// </summary>
        public DateTime? DataFim { get; set; }
        public bool Ativo { get; set; }
        public int? IdPosicaoPai { get; set; }
    }

    /// <summary>
    /// Needs the ids of existing EmpresaCargo and EmpresaDepartamento links, as returned by
    /// ReadEmpresaCargoDto and ReadEmpresaDepartamentoDto.
    /// </summary>
    public class CreateFuncionarioPosicaoDto
    {
        [Required] public int? IdFuncionario { get; set; }
        [Required] public int? IdEmpresaCargo { get; set; }
        [Required] public int? IdEmpresaDepartamento { get; set; }
        [Required] public DateTime? DataInicio { get; set; }
    }

    public class UpdateFuncionarioPosicaoDto
    {
        /// <summary>
        /// Has no IdFuncionario, so an update cannot move a position to another employee. IdPosicao
        /// is a plain int and binds as 0 when omitted.
        /// </summary>
        public int IdPosicao { get; set; }
        [Required] public int? IdEmpresaCargo { get; set; }
        [Required] public int? IdEmpresaDepartamento { get; set; }
        [Required] public DateTime? DataInicio { get; set; }
    }
}
