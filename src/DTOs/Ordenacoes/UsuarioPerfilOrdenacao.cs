/*
 * Sort options for UsuarioPerfil by Id or Descricao; the default is Id ascending.
 */
namespace ValriRex.Foco.Backend.DTOs.Ordenacoes
{
    public enum CampoOrdenacaoUsuarioPerfil { Id, Descricao }

    public class UsuarioPerfilOrdenacao
    {
        public CampoOrdenacaoUsuarioPerfil OrdenarPor { get; set; }
        public bool IsDecrescente { get; set; }
    }
}
