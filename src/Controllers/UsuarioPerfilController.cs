/*
 * Exposes authenticated CRUD endpoints for UsuarioPerfil records under api/UsuarioPerfil,
 * delegating every operation to the injected IUsuarioPerfilServico. Each action first runs
 * ValidadorModelState.ValidarModelState and returns 400 with ListaRespostaErro on failure, then
 * calls the service and maps the outcome to a status. Writes pass the value from
 * AuthorizationManager.GetIdUsuarioLogado to the service, and any failed write Result becomes 500.
 * Reads offer a paged list, an unpaged list with a default descending order, and a single profile
 * by idPerfil.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Interfaces.Servicos;
using ValriRex.Foco.Backend.DTOs.Ordenacoes;
using ValriRex.Foco.Backend.Dominio.Entidades;
using ValriRex.Utilitarios.Backend.Funcoes;


namespace ValriRex.Foco.Backend.WebApi.Controllers
{
    [Authorize]
    [Route("api/[controller]")]
    [ApiController]
    public class UsuarioPerfilController : ControllerBase
    {
        /// <summary>
        /// Assigned once from dependency injection; readonly keeps every action on the same
        /// instance for the controller's lifetime.
        /// </summary>
        private readonly IUsuarioPerfilServico _usuarioPerfilServico;

        public UsuarioPerfilController(IUsuarioPerfilServico usuarioPerfilServico)
        {
            _usuarioPerfilServico = usuarioPerfilServico;
        }

        /// <summary>
        /// Listar todos os perfis de usuário de forma paginada.
        /// </summary>
        [HttpGet]
        [ProducesDefaultResponseType(typeof(RespostaPaginada<ReadUsuarioPerfilDto>))]
        public IActionResult Get([FromQuery] UsuarioPerfilFiltro filtro, [FromQuery] PaginacaoFiltroDto paginacaoFiltro, [FromQuery] UsuarioPerfilOrdenacao ordenacao)
        {
            Result result = ValidadorModelState.ValidarModelState(this);
            if (!result.IsSucesso)
            {
                return BadRequest(result.ListaRespostaErro);
            }

            // The full RespostaPaginada is returned, whereas GetTodos returns only its list.
            RespostaPaginada<ReadUsuarioPerfilDto> respostaPaginada = _usuarioPerfilServico.Get(filtro, paginacaoFiltro, ordenacao);

            return Ok(respostaPaginada);
        }

        /// <summary>
        /// Obter todos os perfis de acesso ao sistema.
        /// </summary>
        /// <returns>Uma lista dos perfis.</returns>
        [HttpGet("todos")]
        [ProducesDefaultResponseType(typeof(IEnumerable<ReadUsuarioPerfilDto>))]
        public IActionResult GetTodos([FromQuery] UsuarioPerfilFiltro filtro, [FromQuery] UsuarioPerfilOrdenacao ordenacao)
        {
            Result result = ValidadorModelState.ValidarModelState(this);
            if (!result.IsSucesso)
            {
                return BadRequest(result.ListaRespostaErro);
            }

            // When no ordering object is bound, a new one is built with IsDecrescente set and its
            // other members left at their defaults. A bound object is used as sent, so this
            // default never overrides a client's choice.
            if (ordenacao == null)
            {
                ordenacao = new UsuarioPerfilOrdenacao();
                ordenacao.IsDecrescente = true;
            }


            RespostaPaginada<ReadUsuarioPerfilDto> respostaPaginada = _usuarioPerfilServico.Get(filtro, null, ordenacao);

            return Ok(respostaPaginada.ListaOutputDto);
        }

        /// <summary>
        /// Obter um perfil de acesso ao sistema.
        /// </summary>
        /// <returns>Um perfil.</returns>
        [HttpGet("{idPerfil}")]
        [ProducesDefaultResponseType(typeof(ReadUsuarioPerfilDto))]
        public IActionResult GetByIdPerfil(int idPerfil)
        {
            Result result = ValidadorModelState.ValidarModelState(this);
            if (!result.IsSucesso)
            {
                return BadRequest(result.ListaRespostaErro);
            }

            ReadUsuarioPerfilDto readUsuarioPerfilDto = _usuarioPerfilServico.GetById(idPerfil);

            // A null from the service yields 204 No Content rather than 404.
            if (readUsuarioPerfilDto == null)
                return NoContent();

            return Ok(readUsuarioPerfilDto);
        }

        /// <summary>
        /// Criar um novo perfil de acesso ao sistema.
        /// </summary>
        /// <returns>Retorna o novo perfil criado.</returns>
        [HttpPost]
        [ProducesDefaultResponseType(typeof(Result<ReadUsuarioPerfilDto>))]
        public IActionResult Post([FromBody] CreateUsuarioPerfilDto createUsuarioPerfilDto)
        {
            Result result = ValidadorModelState.ValidarModelState(this);
            if (!result.IsSucesso)
            {
                return BadRequest(result.ListaRespostaErro);
            }

            Result<ReadUsuarioPerfilDto> resposta = _usuarioPerfilServico.Insert(createUsuarioPerfilDto, AuthorizationManager.GetIdUsuarioLogado(this));

            // A 201 needs both a successful Result and a non-null ValueDto. Otherwise the response
            // is 500 carrying ListaRespostaErro, and on success the body is ValueDto.
            if (resposta.IsSucesso && resposta.ValueDto != null)
            {
                return StatusCode(StatusCodes.Status201Created, resposta.ValueDto);
            }

            return StatusCode(StatusCodes.Status500InternalServerError, resposta.ListaRespostaErro);
        }

        /// <summary>
        /// Alterar um perfil de acesso ao sistema pelo IdPerfil.
        /// </summary>
        /// <returns>Um perfil alterado.</returns>
        [HttpPut("{idPerfil}")]
        [ProducesDefaultResponseType(typeof(ReadUsuarioPerfilDto))]
        public IActionResult Put(int idPerfil, [FromBody] UpdateUsuarioPerfilDto updateUsuarioPerfilDto)
        {
            Result result = ValidadorModelState.ValidarModelState(this);
            if (!result.IsSucesso)
            {
                return BadRequest(result.ListaRespostaErro);
            }

            Result<ReadUsuarioPerfilDto> resposta = _usuarioPerfilServico.Update(idPerfil, updateUsuarioPerfilDto, AuthorizationManager.GetIdUsuarioLogado(this));

            // Only IsSucesso is tested here, so a successful Result is returned with whatever
            // ValueDto holds.
            if (!resposta.IsSucesso)
            {
                return StatusCode(StatusCodes.Status500InternalServerError, resposta.ListaRespostaErro);
            }


            return Ok(resposta.ValueDto);
        }

        /// <summary>
        /// Excluir um perfil de acesso pelo IdPerfil.
        /// </summary>
        /// <returns>Sem retorno.</returns>
        [HttpDelete("{idPerfil}")]
        public IActionResult Delete(int idPerfil)
        {
            Result result = ValidadorModelState.ValidarModelState(this);
            if (!result.IsSucesso)
            {
                return BadRequest(result.ListaRespostaErro);
            }

            // Delete returns the non-generic Result, so there is no DTO to send back. Success
            // gives 204, and failure gives 500 with the error list.
            Result resposta = _usuarioPerfilServico.Delete(idPerfil, AuthorizationManager.GetIdUsuarioLogado(this));
            if (!resposta.IsSucesso)
            {
                return StatusCode(StatusCodes.Status500InternalServerError, resposta.ListaRespostaErro);
            }

            return NoContent();
        }
    }
}
