/*
 * Shapes for a user with a profile id. Create requires a password, while read and update carry
 * none.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.DTOs.DTOs
{
    public class ReadUsuarioDto_Perfil
    {
        public int Id { get; set; }
        /// <summary>
        /// Nullable on read, so a user may come back without a name, e-mail or profile.
        /// </summary>
        public string? UserName { get; set; }
        public string? Email { get; set; }
        public int? IdPerfil { get; set; }
    }

    public class CreateUsuarioDto_Perfil
    {
        [Required] public string UserName { get; set; }
        [Required] public string Email { get; set; }
        /// <summary>
        /// Only the create shape takes a Password. No shape here reads or changes it afterwards.
        /// </summary>
        [Required] public string Password { get; set; }
        [Required] public int? IdPerfil { get; set; }
    }

    /// <summary>
    /// Carries the user's Id in the body. As a plain int it binds as 0 when omitted.
    /// </summary>
    public class UpdateUsuarioDto_ComId
    {
        public int Id { get; set; }
        [Required] public string UserName { get; set; }
        [Required] public string Email { get; set; }
        [Required] public int? IdPerfil { get; set; }
    }
}
