/*
 * Query filter for users by profile, UserName and Email. All fields are nullable.
 */
namespace ValriRex.Foco.Backend.DTOs.Filtros
{
    public class UsuarioFiltro
    {
        public int? IdPerfil { get; set; }
        public string? UserName { get; set; }
        public string? Email { get; set; }
    }
}
