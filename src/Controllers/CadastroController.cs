/*
 * Exposes user-registration endpoints that coordinate two stores: _cadastroServico holds the
 * login-side record and _usuarioServico the profile-side record. Reads go only to _usuarioServico,
 * and password changes go only to _cadastroServico. Insert and detail updates touch both, always
 * login side first. Insert keeps the two sides in step by deleting the new login record when the
 * profile insert throws or reports failure. Every action first runs ValidadorModelState and
 * answers 400 with its error list before any service is called.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Interfaces.Servicos;
using ValriRex.Foco.Backend.DTOs.Ordenacoes;
using ValriRex.LoginApi.Servicos.DTOs.Usuario;
using ValriRex.LoginApi.Servicos.Servicos;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.WebApi.Controllers
{
    /// <summary>
    /// The class-level Authorize covers every action here, and the route template resolves to
    /// api/Cadastro from the class name.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class CadastroController : ControllerBase
    {
        private IUsuarioServico _usuarioServico;
        /// <summary>
        /// Both fields are set only by the constructor; _cadastroServico is also needed for the
        /// compensating delete in InserirUsuario.
        /// </summary>
        private CadastroServico _cadastroServico;

        public CadastroController(IUsuarioServico usuarioServico, CadastroServico cadastroServico)
        {
            _usuarioServico = usuarioServico;
            _cadastroServico = cadastroServico;
        }

        #region GET

        /// <summary>
        /// Retorna todos os usuários
        /// </summary>
        /// <remarks>        
        /// Filtre por: Id, IdDepartamento, IdEmpresaCargo, Nome_ContemIgnoreCase, Nome_IgualIgnoreCase, Email_ContemIgnoreCase, Email_IgualIgnoreCase, Status, Status_ParaReaprovar, Status_Silenciado,   
        /// </remarks>
        /// <param name="usuarioFiltro"></param>
        /// <param name="usuarioOrdenacao"></param>
        /// <returns></returns>
        [HttpGet]
        [ProducesDefaultResponseType(typeof(ReadUsuarioDto_Perfil))]
        public IActionResult GetUsuarioByTodos([FromQuery] UsuarioFiltro? usuarioFiltro, [FromQuery] UsuarioOrdenacao? usuarioOrdenacao)
        {
            var responseValidModelState = ValidadorModelState.ValidarModelState(this);
            if (!responseValidModelState.IsSucesso)
            {
                return BadRequest(responseValidModelState.ListaRespostaErro);
            }

            // The second argument is always null here, and only ListaOutputDto reaches the
            // response body, so the result's other data is not returned.
            var respostaPaginada = _usuarioServico.Get(usuarioFiltro, null, usuarioOrdenacao);
            return Ok(respostaPaginada.ListaOutputDto);
        }

        /// <summary>
        /// Retorna o usuário selecionado
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpGet("{id}")]
        [ProducesDefaultResponseType(typeof(ReadUsuarioDto_Perfil))]
        public IActionResult GetUsuarioById(int id)
        {
            var responseValidModelState = ValidadorModelState.ValidarModelState(this);
            if (!responseValidModelState.IsSucesso)
            {
                return BadRequest(responseValidModelState.ListaRespostaErro);
            }

            // The service result is returned with 200 as is; unlike the other controllers'
            // GetById, no null check turns a missing user into 204.
            var respostaUsuario = _usuarioServico.GetById(id);
            return Ok(respostaUsuario);
        }

        #endregion GET

        #region INSERIR

        /// <summary>
        /// Insere o usuário
        /// </summary>
        /// <param name="createUsuario"></param>
        /// <returns></returns>
        [HttpPost]
        [ProducesDefaultResponseType(typeof(ReadUsuarioDto_Perfil))]
        public IActionResult InserirUsuario(CreateUsuarioDto_Perfil createUsuario)
        {
            var responseValidModelState = ValidadorModelState.ValidarModelState(this);
            if (!responseValidModelState.IsSucesso)
            {
                return BadRequest(responseValidModelState.ListaRespostaErro);
            }
            
            var createUsuarioLogin = _usuarioServico.Map<CreateUsuarioDto_Perfil, CreateUsuarioDto>(createUsuario);
            var respostaLoginSucesso = _cadastroServico.InserirUsuario(createUsuarioLogin);
            // ValueDto.Id is passed as the first argument of the profile insert below, so a
            // missing ValueDto is treated as failure even when IsSucesso is true.
            if (!respostaLoginSucesso.IsSucesso || respostaLoginSucesso.ValueDto == null)
            {
                return StatusCode(StatusCodes.Status500InternalServerError, respostaLoginSucesso.ListaRespostaErro);
            }

            Result<ReadUsuarioDto_Perfil> respostaFocoSucesso;
            // If the profile insert throws, the login record created above is deleted and the
            // exception is rethrown with throw, keeping its original stack trace.
            try
            {
                respostaFocoSucesso = _usuarioServico.Insert(respostaLoginSucesso.ValueDto.Id, createUsuario, AuthorizationManager.GetIdUsuarioLogado(this));
            }
            catch (Exception)
            {
                _cadastroServico.DeleteUsuarioById(respostaLoginSucesso.ValueDto.Id);
                throw;
            }

            // A reported failure, as opposed to a thrown one, gets the same compensation: the
            // login record is deleted before answering 500 with the profile-side errors.
            if (!respostaFocoSucesso.IsSucesso)
            {
                _cadastroServico.DeleteUsuarioById(respostaLoginSucesso.ValueDto.Id);
                return StatusCode(StatusCodes.Status500InternalServerError, respostaFocoSucesso.ListaRespostaErro);
            }

            return Ok(respostaFocoSucesso.ValueDto);
        }

        #endregion INSERIR 

        #region PATCH

        /// <summary>
        /// Altera detalhes do usuário - exceto sua senha!
        /// </summary>
        /// <param name="updateUsuario"></param>
        /// <returns></returns>
        [HttpPatch]
        public IActionResult UpdateUsuario_Detalhes(UpdateUsuarioDto_ComId updateUsuario)
        {
            var responseValidModelState = ValidadorModelState.ValidarModelState(this);
            if (!responseValidModelState.IsSucesso)
            {
                return BadRequest(responseValidModelState.ListaRespostaErro);
            }

            var detalhesUsuarioDto = _usuarioServico.Map<UpdateUsuarioDto_ComId, UpdateDetalhesUsuarioDto>(updateUsuario);
            var respostaLoginSucesso = _cadastroServico.UpdateUsuario_Detalhes(detalhesUsuarioDto);
            if (!respostaLoginSucesso.IsSucesso)
            {
                return StatusCode(StatusCodes.Status500InternalServerError, respostaLoginSucesso.ListaRespostaErro);
            }


            // The login-side detail change above has already been applied when this runs; a
            // failure here returns 500, and no step in this method reverses that change.
            var respostaFocoSucesso = _usuarioServico.Update(updateUsuario.Id, updateUsuario, AuthorizationManager.GetIdUsuarioLogado(this));
            if (!respostaFocoSucesso.IsSucesso)
            {
                return StatusCode(StatusCodes.Status500InternalServerError, respostaFocoSucesso.ListaRespostaErro);
            }

            // The user is read back after both updates, so the response shows the stored state
            // rather than echoing the request body.
            var respostaPostUpdate = _usuarioServico.GetById(updateUsuario.Id);

            return Ok(respostaPostUpdate);
        }

        /// <summary>
        /// Altera a senha de um usuário
        /// </summary>
        /// <param name="passwordUsuarioDto"></param>
        /// <returns></returns>
        [HttpPatch("password")]
        public IActionResult UpdateUsuario_Password(UpdatePasswordUsuarioDto passwordUsuarioDto)
        {
            var responseValidModelState = ValidadorModelState.ValidarModelState(this);
            if (!responseValidModelState.IsSucesso)
            {
                return BadRequest(responseValidModelState.ListaRespostaErro);
            }

            // Only the login side is called; on success the response is 200 with an empty body.
            var respostaLoginSucesso = _cadastroServico.UpdateUsuario_Password(passwordUsuarioDto);
            if (!respostaLoginSucesso.IsSucesso)
            {
                return StatusCode(StatusCodes.Status500InternalServerError, respostaLoginSucesso.ListaRespostaErro);
            }

            return Ok();
        }

        #endregion PATCH
    }
}
