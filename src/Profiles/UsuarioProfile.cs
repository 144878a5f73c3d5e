/*
 * Registers AutoMapper maps that turn the profile-side create and update user DTOs into the
 * CreateUsuarioDto and UpdateDetalhesUsuarioDto types of the LoginApi.Servicos namespace.
 */
using AutoMapper;
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.LoginApi.Servicos.DTOs.Usuario;

namespace ValriRex.Foco.Backend.WebApi.Profiles
{
    /// <summary>
    /// Mapeamento de Entidades (Usuario)
    /// </summary>
    public class UsuarioProfile : Profile
    {
        public UsuarioProfile()
        {
            CreateMap<CreateUsuarioDto_Perfil, CreateUsuarioDto>();
            CreateMap<UpdateUsuarioDto_ComId, UpdateDetalhesUsuarioDto>();
        }
    }
}
