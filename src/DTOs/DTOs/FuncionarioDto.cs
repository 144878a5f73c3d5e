/*
 * Shapes for a Funcionario. ReadFuncionarioDto is the short list form, and
 * ReadFuncionarioDetalhesDto adds personal data, lookup ids and inactivation fields.
 * CreateFuncionarioDto sets personal data and admission but no active state.
 * UpdateAtivoFuncionarioDto changes only the active state together with its inactivation reason
 * and date.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.DTOs.DTOs
{
    public class ReadFuncionarioDto
    {
        public int IdFuncionario { get; set; }
        public string NomeCompleto { get; set; }
        public string Cpf { get; set; }
        /// <summary>
        /// Plain DateTime, not nullable, so every record read has an admission date.
        /// </summary>
        public DateTime DataAdmissao { get; set; }
        public bool Ativo { get; set; }
    }

    public class ReadFuncionarioDetalhesDto
    {
        public int IdFuncionario { get; set; }
        public string NomeCompleto { get; set; }
        public string Cpf { get; set; }
        public DateTime? DataNascimento { get; set; }
        /// <summary>
        /// These lookup ids are nullable and match the ids of ReadSexoDto, ReadEstadoCivilDto,
        /// ReadEscolaridadeDto and ReadCidadeDto.
        /// </summary>
        public int? IdSexo { get; set; }
        public int? IdEstadoCivil { get; set; }
        public int? IdEscolaridade { get; set; }
        public int? IdCidade { get; set; }
        public DateTime DataAdmissao { get; set; }
        public bool Ativo { get; set; }
        /// <summary>
        /// Both inactivation fields may be null. They are written only through
        /// UpdateAtivoFuncionarioDto.
        /// </summary>
        public int? IdMotivoInativacao { get; set; }
        public DateTime? DataInativacao { get; set; }
    }

    public class CreateFuncionarioDto
    {
        [Required] public string NomeCompleto { get; set; }
        [Required] public string Cpf { get; set; }
        public DateTime? DataNascimento { get; set; }
        public int? IdSexo { get; set; }
        public int? IdEstadoCivil { get; set; }
        public int? IdEscolaridade { get; set; }
        public int? IdCidade { get; set; }
        /// <summary>
        /// Declared as DateTime? so an omitted admission date fails [Required] instead of binding
        /// as DateTime.MinValue.
        /// </summary>
        [Required] public DateTime? DataAdmissao { get; set; }
    }

    /// <summary>
    /// Changes the active flag only. No rule here ties IdMotivoInativacao or DataInativacao to
    /// Ativo being false.
    /// </summary>
    public class UpdateAtivoFuncionarioDto
    {
        public bool Ativo { get; set; }
        public int? IdMotivoInativacao { get; set; }
        public DateTime? DataInativacao { get; set; }
    }
}
