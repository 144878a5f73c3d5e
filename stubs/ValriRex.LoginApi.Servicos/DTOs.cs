// Substituto (stub) da biblioteca ValriRex.LoginApi.Servicos, que não pode ser obtida: DTOs de login e usuário.
using System.ComponentModel.DataAnnotations;

namespace ValriRex.LoginApi.Servicos.DTOs.Login
{
    public class RequestLoginDto
    {
        [Required] public string UserName { get; set; }
        [Required] public string Password { get; set; }
    }
}

namespace ValriRex.LoginApi.Servicos.DTOs.Usuario
{
    public class CreateUsuarioDto
    {
        [Required] public string UserName { get; set; }
        [Required] public string Email { get; set; }
        [Required] public string Password { get; set; }
    }

    public class ReadUsuarioDto
    {
        public int Id { get; set; }
        public string? UserName { get; set; }
        public string? Email { get; set; }
    }

    public class UpdateDetalhesUsuarioDto
    {
        public int Id { get; set; }
        [Required] public string UserName { get; set; }
        [Required] public string Email { get; set; }
    }

    public class UpdatePasswordUsuarioDto
    {
        public int Id { get; set; }
        [Required] public string Password { get; set; }
    }
}
